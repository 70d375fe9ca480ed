/*
 * Plain value pair holding a grid cell's x and y indices.
 */
using UnityEngine;

//グリッド番号を管理するクラス
public struct	GridNo{
	public int x;
	public int y;


	public GridNo(int _x ,int _y){

		x = _x;
		y = _y;
	}
}
