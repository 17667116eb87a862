/*
 * Builds a rows-by-cols board of sprite cells centered on this object and fills each cell with
 * three colored cube prefabs. It places the six Loptica prefabs at the cells named by the pozicija
 * vectors. Cells in the lower-left 3x3 block also get one of nine p components, each of which adds
 * a border prefab on Start. Update counts down the static Timer, which DrawLinesManager resets to
 * 10, and sends GameOverFunc once the timer drops below zero. The loop counters and the current
 * cell are fields so that FuncLopticaPlavaZ can read them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Grid1 : MonoBehaviour
{
	/// <summary>
	/// Cell coordinates for each color's two cells: x is the column and y is the row, with row 0 at
	/// the bottom. They are compared as floats with int counters, so only whole values ever match.
	/// </summary>
	public Vector2 pozicijaPlave;
	public Vector2 pozicijaPlave2;
	public Vector2 pozicijaCrvene;
	public Vector2 pozicijaCrvene2;
	public Vector2 pozicijaZelene;
	public Vector2 pozicijaZelene2;

    public Text TimerText;
	private GameObject Lop;
    /// <summary>
    /// Static, so it is shared by every Grid1 instance and by DrawLinesManager's resets.
    /// </summary>
    public static float Timer;

    public GameObject LopticaPlava;
    public GameObject LopticaPlavaZ;
    public GameObject LopticaCrvena;
    public GameObject LopticaCrvenaZ;
    public GameObject LopticaZelena;
    public GameObject LopticaZelenaZ;

    public GameObject CrvenaKocka;
    public GameObject PlavaKocka;
    public GameObject ZelenaKocka;

    /// <summary>
    /// Board dimensions and world size, set in the inspector; rows and cols must be above 0 or the
    /// cell size divides by zero.
    /// </summary>
    [SerializeField] private int rows;
    [SerializeField] private int cols;
    [SerializeField] private Vector2 gridSize;
    [SerializeField] private Vector2 gridOffset;
    [SerializeField] private Sprite cellSprite;

    /// <summary>
    /// Holds the sprite's bounds at first, then is replaced by the target size per cell.
    /// </summary>
    private Vector2 cellSize;
    private Vector2 cellScale;
    public GameObject Kocka;
    private Vector3 pos1;
    private GameObject cO;
    private int row;
    private int col;

    public GameObject PartikalInstantiate;
	
	
	void Start ()
    {
        Timer = 10f;
        InitCells();
	}

    /// <summary>
    /// Uses a temporary template cell that is scaled once, cloned for every grid position and then
    /// destroyed.
    /// </summary>
    private void InitCells()
    {
        GameObject cell = new GameObject();
        cell.AddComponent<SpriteRenderer>().sprite = cellSprite;
        cellSize = cellSprite.bounds.size;
        // Example: gridSize (6, 6) with 3 rows and 3 cols gives 2x2 cells, so a 1-unit sprite gets
        // cellScale 2.
        Vector2 desiredCellSize = new Vector2(gridSize.x / cols, gridSize.y / rows);
        cellScale.x = desiredCellSize.x / cellSize.x;
        cellScale.y = desiredCellSize.y / cellSize.y;
        cellSize = desiredCellSize;
        cell.transform.localScale = new Vector2(cellScale.x, cellScale.y);
        
        //pomeranje grida
        gridOffset.x = -gridSize.x / 2 + cellSize.x / 2;
        // Example: a width of 6 with cells 2 wide gives an offset of -3 + 1 = -2, so the columns
        // sit at -2, 0 and 2 from this object.
        gridOffset.y = -gridSize.y / 2 + cellSize.y / 2;

        for(row = 0; row < rows; ++row)
        {
            for(col = 0; col < cols; ++col)
            {
                Vector2 cellPos = new Vector2(col * cellSize.x + gridOffset.x + transform.position.x,
                                              row * cellSize.y + gridOffset.y + transform.position.y);

                // Each clone copies the template's scale, so every cell already has cellScale.
                cO = Instantiate(cell, cellPos,
                    Quaternion.identity);

                GameObject plav = Instantiate(PlavaKocka, cellPos, Quaternion.identity);
                GameObject crven = Instantiate(CrvenaKocka, cellPos, Quaternion.identity);
                GameObject zelen = Instantiate(ZelenaKocka, cellPos, Quaternion.identity);

                plav.transform.parent = cO.transform;
                crven.transform.parent = cO.transform;
                zelen.transform.parent = cO.transform;

                // A local scale of 1 under the scaled cell makes each cube match the cell's size.
                plav.transform.localScale = new Vector3(1f, 1f, 1f);
                crven.transform.localScale = new Vector3(1f, 1f, 1f);
                zelen.transform.localScale = new Vector3(1f, 1f, 1f);
                
                cO.transform.parent = transform;

                // Same spot as cellPos, but with z set to 5 for the Loptica prefabs.
                pos1 = new Vector3(col * cellSize.x + gridOffset.x + transform.position.x,
                                              row * cellSize.y + gridOffset.y + transform.position.y, 5f);



                // Row 2 is the top row. Cells outside rows and columns 0 to 2, which exist on
                // larger boards, get no component and no FuncLopticaPlavaZ check, so Loptica
                // prefabs are placed only inside that block.
                if (row == 2 && col == 0)
                {
                    cO.AddComponent<p1InstantiateGranica>();
                    FuncLopticaPlavaZ();
                }

                if (row == 2 && col == 1)
                {
                    cO.AddComponent<p2InstantiateGranica>();
                    FuncLopticaPlavaZ();
                }

                if (row == 2 && col == 2)
                {
                    cO.AddComponent<p3InstantiateGranica>();
                    FuncLopticaPlavaZ();
                }

                if (row == 1 && col == 0)
                {
                    cO.AddComponent<p4InstantiateGranica>();
                    FuncLopticaPlavaZ();
                }

                if (row == 1 && col == 1)
                {
                    cO.AddComponent<p5InstantiateGranica>();
                    FuncLopticaPlavaZ();
                }

                if (row == 1 && col == 2)
                {
                    cO.AddComponent<p6InstantiateGranica>();
                    FuncLopticaPlavaZ();
                }

                if (row == 0 && col == 0)
                {
                    cO.AddComponent<p7InstantiateGranica>();
                    FuncLopticaPlavaZ();
                }

                if (row == 0 && col == 1)
                {
                    cO.AddComponent<p8InstantiateGranica>();
                    FuncLopticaPlavaZ();
                }

                if (row == 0 && col == 2)
                {
                    cO.AddComponent<p9InstantiateGranica>();
                    FuncLopticaPlavaZ();
                }
                
            }
        }

        // Removes the template; only the clones remain.
        Destroy(cell);
    }

    /// <summary>
    /// Reads the loop's current row, col, cO and pos1, so it gives meaningful results only during
    /// InitCells. The six checks are independent: if two vectors name the same cell, both prefabs
    /// spawn there.
    /// </summary>
    public void FuncLopticaPlavaZ()
    {
        if(row == pozicijaPlave2.y && col == pozicijaPlave2.x)
        {
            Lop = Instantiate(LopticaPlavaZ, pos1, Quaternion.identity);
            Lop.transform.parent = cO.transform;
            // Scale is local to the scaled cell, so the prefab is about 0.77 of the cell's size.
            Lop.transform.localScale = new Vector3(0.7679999f, 0.7679999f, 0.7679999f);
        }
        if (row == pozicijaPlave.y && col == pozicijaPlave.x)
        {
            Lop = Instantiate(LopticaPlava, pos1, Quaternion.identity);
            Lop.transform.parent = cO.transform;
            Lop.transform.localScale = new Vector3(0.7679999f, 0.7679999f, 0.7679999f);
        }

        if (row == pozicijaCrvene.y && col == pozicijaCrvene.x)
        {
            Lop = Instantiate(LopticaCrvena, pos1, Quaternion.identity);
            Lop.transform.parent = cO.transform;
            Lop.transform.localScale = new Vector3(0.7679999f, 0.7679999f, 0.7679999f);
        }
        if (row == pozicijaCrvene2.y && col == pozicijaCrvene2.x)
        {
            Lop = Instantiate(LopticaCrvenaZ, pos1, Quaternion.identity);
            Lop.transform.parent = cO.transform;
            Lop.transform.localScale = new Vector3(0.7679999f, 0.7679999f, 0.7679999f);
        }

        if (row == pozicijaZelene.y && col == pozicijaZelene.x)
        {
            Lop = Instantiate(LopticaZelena, pos1, Quaternion.identity);
            Lop.transform.parent = cO.transform;
            Lop.transform.localScale = new Vector3(0.7679999f, 0.7679999f, 0.7679999f);
        }
        if (row == pozicijaZelene2.y && col == pozicijaZelene2.x)
        {
            Lop = Instantiate(LopticaZelenaZ, pos1, Quaternion.identity);
            Lop.transform.parent = cO.transform;
            Lop.transform.localScale = new Vector3(0.7679999f, 0.7679999f, 0.7679999f);
        }
	}

    private void OnDrawGizmos()
    {
        // Outlines the gridSize area in the editor, centered on this object.
        Gizmos.DrawWireCube(transform.position, gridSize);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Every active Grid1 subtracts from the same static Timer, so two active grids would drain
        // it twice as fast.
        Timer -= Time.deltaTime;
        // RoundToInt example: 9.3 shows 9, 9.7 shows 10, and -0.3 shows 0.
        TimerText.text = Mathf.RoundToInt(Timer).ToString();

        if(Timer < 0)
        {
            // An active object named ManagerDriveLine must exist, or Find returns null and this
            // throws. The message repeats on every frame until this grid is deactivated.
            GameObject.Find("ManagerDriveLine").SendMessage("GameOverFunc");
        }
	}
}
