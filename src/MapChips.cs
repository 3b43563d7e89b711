/*
 * Builds a grid of block objects from per-cell prefab numbers, then plays, stops or blasts them as
 * a group. The 49 public ints hold one value per cell, read and written through getChipsValue and
 * setChipsValue, and zero means no block. MapInit must run first: it creates MapChip_Obj and fills
 * it by walking columns 0 to 6 and rows 1 to 5. MoveBlocks, StopBlocks and the crash coroutine
 * repeat that same walk, so the running counter in each lands on the slot MapInit filled for that
 * cell.
 */
using UnityEngine;
using System.Collections;

public class MapChips : MonoBehaviour {
	/// <summary>
	/// Null until MapInit runs. The slot index is the walk counter, xcnt * 5 + (ycnt - 1), so slots
	/// for empty cells stay null.
	/// </summary>
	private GameObject[] MapChip_Obj = null;
	private const float addval =  64.0f;
	/// <summary>
	/// Start values are inclusive and Limit values exclusive, giving columns 0 to 6 and rows 1 to
	/// 5, which is 35 cells per walk. Rows 0 and 6 keep their values, but no walk reads them.
	/// </summary>
	private const	int X_Start = 0;
	private const	int X_Limit = 7;
	private const	int Y_Start = 1;
	private const	int Y_Limit = 6;
	/// <summary>
	/// Indexed by row number. Only entries 1 to 5 are read, and they are 128 units apart.
	/// </summary>
	private float[] POS_Y = {576.0f,448.0f,320.0f,192.0f,64.0f,-64.0f,-192.0f,-320.0f};
	/// <summary>
	/// Indexed by column number. Entries 0 to 6 are read, 128 units apart, so column 2 gives -128.
	/// </summary>
	private float[] POS_X = {-384.0f,-256.0f,-128.0f,0.0f,128.0f,256.0f,384.0f,512.0f};

	/// <summary>
	/// Zero leaves the cell empty, and any other value selects the Block_&lt;value&gt; prefab. Y
	/// gives the row and X the column. These fields are public, so Unity serializes them and they
	/// can be set in the Inspector.
	/// </summary>
	public int CHIPS_Y00_X00 = 0;//プレハブのIndex
	public int CHIPS_Y00_X01 = 0;
	public int CHIPS_Y00_X02 = 0;
	public int CHIPS_Y00_X03 = 0;
	public int CHIPS_Y00_X04 = 0;
	public int CHIPS_Y00_X05 = 0;
	public int CHIPS_Y00_X06 = 0;
	public int CHIPS_Y01_X00 = 0;
	public int CHIPS_Y01_X01 = 0;
	public int CHIPS_Y01_X02 = 0;
	public int CHIPS_Y01_X03 = 0;
	public int CHIPS_Y01_X04 = 0;
	public int CHIPS_Y01_X05 = 0;
	public int CHIPS_Y01_X06 = 0;
	public int CHIPS_Y02_X00 = 0;
	public int CHIPS_Y02_X01 = 0;
	public int CHIPS_Y02_X02 = 0;
	public int CHIPS_Y02_X03 = 0;
	public int CHIPS_Y02_X04 = 0;
	public int CHIPS_Y02_X05 = 0;
	public int CHIPS_Y02_X06 = 0;
	public int CHIPS_Y03_X00 = 0;
	public int CHIPS_Y03_X01 = 0;
	public int CHIPS_Y03_X02 = 0;
	public int CHIPS_Y03_X03 = 0;
	public int CHIPS_Y03_X04 = 0;
	public int CHIPS_Y03_X05 = 0;
	public int CHIPS_Y03_X06 = 0;
	public int CHIPS_Y04_X00 = 0;
	public int CHIPS_Y04_X01 = 0;
	public int CHIPS_Y04_X02 = 0;
	public int CHIPS_Y04_X03 = 0;
	public int CHIPS_Y04_X04 = 0;
	public int CHIPS_Y04_X05 = 0;
	public int CHIPS_Y04_X06 = 0;
	public int CHIPS_Y05_X00 = 0;
	public int CHIPS_Y05_X01 = 0;
	public int CHIPS_Y05_X02 = 0;
	public int CHIPS_Y05_X03 = 0;
	public int CHIPS_Y05_X04 = 0;
	public int CHIPS_Y05_X05 = 0;
	public int CHIPS_Y05_X06 = 0;
	public int CHIPS_Y06_X00 = 0;
	public int CHIPS_Y06_X01 = 0;
	public int CHIPS_Y06_X02 = 0;
	public int CHIPS_Y06_X03 = 0;
	public int CHIPS_Y06_X04 = 0;
	public int CHIPS_Y06_X05 = 0;
	public int CHIPS_Y06_X06 = 0;

	// Use this for initialization
	void Start () {
	}
	//------------------------------------------------------------------------------------------
	void Update () {}
	//------------------------------------------------------------------------------------------
	void ChipMake(int _i,float _y , float _x , int _index , string _name)
	{
		// The prefab path is ConstGame.PREFABS_ROOTDIR + "_Blocks/Block_" + _index, so a value of
		// 3 needs a resource named Block_3 there. If it is missing, Resources.Load returns null
		// and Instantiate throws.
		MapChip_Obj[_i] = (GameObject)Instantiate(Resources.Load(ConstGame.PREFABS_ROOTDIR+"_Blocks/Block_"+_index.ToString()));
		// Parenting comes first because the position and scale set next are local to this
		// transform. Unity rewrites local values on reparenting to keep the world transform.
		MapChip_Obj[_i].transform.parent = Singleton<gameBase>.GetInstance().getMapChips_ObjTransform();
		MapChip_Obj[_i].transform.localPosition = new Vector3(_x,_y,0);
		MapChip_Obj[_i].transform.localScale = new Vector3(1,1,1);
		MapChip_Obj[_i].name = _name;
		// Each block starts with its animation stopped, and MoveBlocks starts it.
		MapChip_Obj[_i].GetComponent<BlockControll>().animation_stop();
	}
	//------------------------------------------------------------------------------------------
	public void MapInit()
	{
		// The array has fifty slots, though the walk only uses indices 0 to 34. Calling MapInit
		// again replaces the array, and earlier blocks stay in the scene without a slot.
		MapChip_Obj = new GameObject[50];
		int count = 0;
		for(int xcnt = X_Start ; xcnt < X_Limit;xcnt++)
		{
			for(int ycnt = Y_Start;ycnt < Y_Limit; ycnt++)
			{
				if(getChipsValue(ycnt,xcnt) != 0)
				{
					// Example: row 3, column 2 with value 4 becomes slot 12 (2 * 5 + 2), uses
					// prefab Block_4, sits at local (-128, 192, 0) and is named Block_3_2.
					ChipMake(count , POS_Y[ycnt] , POS_X[xcnt] , getChipsValue(ycnt,xcnt) , "Block_"+ycnt.ToString()+"_"+xcnt.ToString());
				}
				// Every visited cell is counted, empty or not, so a slot index depends only on the
				// cell's position.
				count++;
			}
		}
	}
	//------------------------------------------------------------------------------------------
	public void MoveBlocks()
	{
		// MapChip_Obj must exist here: before MapInit, any nonzero cell reaches the null array and
		// throws.
		int count = 0;
		for(int xcnt = X_Start ; xcnt < X_Limit;xcnt++)
		{
			for(int ycnt = Y_Start;ycnt < Y_Limit; ycnt++)
			{
				if(getChipsValue(ycnt,xcnt) != 0)
				{
					// Unity's object test is false for a null slot or for a block already
					// destroyed by the crash coroutine, so those are skipped. A cell changed from
					// zero after MapInit also lands on a null slot here.
					if(MapChip_Obj[count])
					{
						MapChip_Obj[count].GetComponent<BlockControll>().animation_play();
					}
				}
				count++;
			}
		}
	}
	//------------------------------------------------------------------------------------------
	public void StopBlocks()
	{
		int count = 0;
		for(int xcnt = X_Start ; xcnt < X_Limit;xcnt++)
		{
			for(int ycnt = Y_Start;ycnt < Y_Limit; ycnt++)
			{
				if(getChipsValue(ycnt,xcnt) != 0)
				{
					// Uses the same slot lookup and skip rule as MoveBlocks.
					if(MapChip_Obj[count])
					{
						MapChip_Obj[count].GetComponent<BlockControll>().animation_stop();
					}
				}
				count++;
			}
		}
	}
	//------------------------------------------------------------------------------------------
	public void CrashBlocks()
	{
		// The string must match the coroutine's method name. The blast runs over several frames,
		// and CrashBlocks returns at once.
		StartCoroutine("ClushStart");
	}
	//------------------------------------------------------------------------------------------
	// コルーチン
	private IEnumerator ClushStart()
	{
		int count = 0;
		for(int xcnt = X_Start ; xcnt < X_Limit;xcnt++)
		{
			// The wait comes before each column, so columns blast left to right, each at least a
			// frame after the one before.
			yield return new WaitForSeconds(0.01f);
			for(int ycnt = Y_Start;ycnt < Y_Limit; ycnt++)
			{
				if(getChipsValue(ycnt,xcnt) != 0)
				{
					if(MapChip_Obj[count])
					{
						// The block gets its blast call before Destroy, which Unity carries out at
						// the end of the frame.
						MapChip_Obj[count].GetComponent<BlockControll>().moveblock_blast();
						Destroy(MapChip_Obj[count].gameObject);
					}
				}
				count++;
			}
		}
	}
	//------------------------------------------------------------------------------------------
	public void setChipsValue(int _y, int _x, int _param) {
		// Coordinates outside 0 to 6 match no test and are ignored silently. Changing a cell after
		// MapInit neither adds nor removes its block.
		if(_y == 0 && _x == 0){ CHIPS_Y00_X00 = _param; }
		if(_y == 1 && _x == 0){ CHIPS_Y01_X00 = _param; }
		if(_y == 2 && _x == 0){ CHIPS_Y02_X00 = _param; }
		if(_y == 3 && _x == 0){ CHIPS_Y03_X00 = _param; }
		if(_y == 4 && _x == 0){ CHIPS_Y04_X00 = _param; }
		if(_y == 5 && _x == 0){ CHIPS_Y05_X00 = _param; }
		if(_y == 6 && _x == 0){ CHIPS_Y06_X00 = _param; }
		if(_y == 0 && _x == 1){ CHIPS_Y00_X01 = _param; }
		if(_y == 1 && _x == 1){ CHIPS_Y01_X01 = _param; }
		if(_y == 2 && _x == 1){ CHIPS_Y02_X01 = _param; }
		if(_y == 3 && _x == 1){ CHIPS_Y03_X01 = _param; }
		if(_y == 4 && _x == 1){ CHIPS_Y04_X01 = _param; }
		if(_y == 5 && _x == 1){ CHIPS_Y05_X01 = _param; }
		if(_y == 6 && _x == 1){ CHIPS_Y06_X01 = _param; }
		if(_y == 0 && _x == 2){ CHIPS_Y00_X02 = _param; }
		if(_y == 1 && _x == 2){ CHIPS_Y01_X02 = _param; }
		if(_y == 2 && _x == 2){ CHIPS_Y02_X02 = _param; }
		if(_y == 3 && _x == 2){ CHIPS_Y03_X02 = _param; }
		if(_y == 4 && _x == 2){ CHIPS_Y04_X02 = _param; }
		if(_y == 5 && _x == 2){ CHIPS_Y05_X02 = _param; }
		if(_y == 6 && _x == 2){ CHIPS_Y06_X02 = _param; }
		if(_y == 0 && _x == 3){ CHIPS_Y00_X03 = _param; }
		if(_y == 1 && _x == 3){ CHIPS_Y01_X03 = _param; }
		if(_y == 2 && _x == 3){ CHIPS_Y02_X03 = _param; }
		if(_y == 3 && _x == 3){ CHIPS_Y03_X03 = _param; }
		if(_y == 4 && _x == 3){ CHIPS_Y04_X03 = _param; }
		if(_y == 5 && _x == 3){ CHIPS_Y05_X03 = _param; }
		if(_y == 6 && _x == 3){ CHIPS_Y06_X03 = _param; }
		if(_y == 0 && _x == 4){ CHIPS_Y00_X04 = _param; }
		if(_y == 1 && _x == 4){ CHIPS_Y01_X04 = _param; }
		if(_y == 2 && _x == 4){ CHIPS_Y02_X04 = _param; }
		if(_y == 3 && _x == 4){ CHIPS_Y03_X04 = _param; }
		if(_y == 4 && _x == 4){ CHIPS_Y04_X04 = _param; }
		if(_y == 5 && _x == 4){ CHIPS_Y05_X04 = _param; }
		if(_y == 6 && _x == 4){ CHIPS_Y06_X04 = _param; }
		if(_y == 0 && _x == 5){ CHIPS_Y00_X05 = _param; }
		if(_y == 1 && _x == 5){ CHIPS_Y01_X05 = _param; }
		if(_y == 2 && _x == 5){ CHIPS_Y02_X05 = _param; }
		if(_y == 3 && _x == 5){ CHIPS_Y03_X05 = _param; }
		if(_y == 4 && _x == 5){ CHIPS_Y04_X05 = _param; }
		if(_y == 5 && _x == 5){ CHIPS_Y05_X05 = _param; }
		if(_y == 6 && _x == 5){ CHIPS_Y06_X05 = _param; }
		if(_y == 0 && _x == 6){ CHIPS_Y00_X06 = _param; }
		if(_y == 1 && _x == 6){ CHIPS_Y01_X06 = _param; }
		if(_y == 2 && _x == 6){ CHIPS_Y02_X06 = _param; }
		if(_y == 3 && _x == 6){ CHIPS_Y03_X06 = _param; }
		if(_y == 4 && _x == 6){ CHIPS_Y04_X06 = _param; }
		if(_y == 5 && _x == 6){ CHIPS_Y05_X06 = _param; }
		if(_y == 6 && _x == 6){ CHIPS_Y06_X06 = _param; }
	}
	//------------------------------------------------
	public int getChipsValue(int _y, int _x) {
		if(_y == 0 && _x == 0){ return CHIPS_Y00_X00; }
		if(_y == 1 && _x == 0){ return CHIPS_Y01_X00; }
		if(_y == 2 && _x == 0){ return CHIPS_Y02_X00; }
		if(_y == 3 && _x == 0){ return CHIPS_Y03_X00; }
		if(_y == 4 && _x == 0){ return CHIPS_Y04_X00; }
		if(_y == 5 && _x == 0){ return CHIPS_Y05_X00; }
		if(_y == 6 && _x == 0){ return CHIPS_Y06_X00; }
		if(_y == 0 && _x == 1){ return CHIPS_Y00_X01; }
		if(_y == 1 && _x == 1){ return CHIPS_Y01_X01; }
		if(_y == 2 && _x == 1){ return CHIPS_Y02_X01; }
		if(_y == 3 && _x == 1){ return CHIPS_Y03_X01; }
		if(_y == 4 && _x == 1){ return CHIPS_Y04_X01; }
		if(_y == 5 && _x == 1){ return CHIPS_Y05_X01; }
		if(_y == 6 && _x == 1){ return CHIPS_Y06_X01; }
		if(_y == 0 && _x == 2){ return CHIPS_Y00_X02; }
		if(_y == 1 && _x == 2){ return CHIPS_Y01_X02; }
		if(_y == 2 && _x == 2){ return CHIPS_Y02_X02; }
		if(_y == 3 && _x == 2){ return CHIPS_Y03_X02; }
		if(_y == 4 && _x == 2){ return CHIPS_Y04_X02; }
		if(_y == 5 && _x == 2){ return CHIPS_Y05_X02; }
		if(_y == 6 && _x == 2){ return CHIPS_Y06_X02; }
		if(_y == 0 && _x == 3){ return CHIPS_Y00_X03; }
		if(_y == 1 && _x == 3){ return CHIPS_Y01_X03; }
		if(_y == 2 && _x == 3){ return CHIPS_Y02_X03; }
		if(_y == 3 && _x == 3){ return CHIPS_Y03_X03; }
		if(_y == 4 && _x == 3){ return CHIPS_Y04_X03; }
		if(_y == 5 && _x == 3){ return CHIPS_Y05_X03; }
		if(_y == 6 && _x == 3){ return CHIPS_Y06_X03; }
		if(_y == 0 && _x == 4){ return CHIPS_Y00_X04; }
		if(_y == 1 && _x == 4){ return CHIPS_Y01_X04; }
		if(_y == 2 && _x == 4){ return CHIPS_Y02_X04; }
		if(_y == 3 && _x == 4){ return CHIPS_Y03_X04; }
		if(_y == 4 && _x == 4){ return CHIPS_Y04_X04; }
		if(_y == 5 && _x == 4){ return CHIPS_Y05_X04; }
		if(_y == 6 && _x == 4){ return CHIPS_Y06_X04; }
		if(_y == 0 && _x == 5){ return CHIPS_Y00_X05; }
		if(_y == 1 && _x == 5){ return CHIPS_Y01_X05; }
		if(_y == 2 && _x == 5){ return CHIPS_Y02_X05; }
		if(_y == 3 && _x == 5){ return CHIPS_Y03_X05; }
		if(_y == 4 && _x == 5){ return CHIPS_Y04_X05; }
		if(_y == 5 && _x == 5){ return CHIPS_Y05_X05; }
		if(_y == 6 && _x == 5){ return CHIPS_Y06_X05; }
		if(_y == 0 && _x == 6){ return CHIPS_Y00_X06; }
		if(_y == 1 && _x == 6){ return CHIPS_Y01_X06; }
		if(_y == 2 && _x == 6){ return CHIPS_Y02_X06; }
		if(_y == 3 && _x == 6){ return CHIPS_Y03_X06; }
		if(_y == 4 && _x == 6){ return CHIPS_Y04_X06; }
		if(_y == 5 && _x == 6){ return CHIPS_Y05_X06; }
		if(_y == 6 && _x == 6){ return CHIPS_Y06_X06; }

		// Out-of-range coordinates read as 0, the same as an empty cell, so the walks skip them.
		return 0;
	}
	//------------------------------------------------------------------------------------------
}
