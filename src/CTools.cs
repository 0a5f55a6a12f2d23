/*
 * Static helpers shared by gameplay code: reused vector holders, element-wise array copy and add,
 * point and box overlap tests, zero padding, an arithmetic-series sum, distinct random picks and a
 * comparison chosen by operator code. Methods that take an array fill or change it in place and
 * return it.
 */
using UnityEngine;

public class CTools
{
	private const int GT = 0;
	private const int GE = 1;
	private const int EQ = 2;
	private const int LE = 3;
	private const int LT = 4;
	private const int NE = 5;
	
	/// <summary>
	/// getVector3 and getVector2 overwrite these shared fields and return them. Vector3 and Vector2
	/// are structs, so callers receive copies.
	/// </summary>
	static Vector3 NowPosition = new Vector3(0, 0, 0);
	static Vector2 Position2 = new Vector2(0, 0);
	
	/// <summary>
	/// Only x and y are written, so isCon tests the point at z = 0.
	/// </summary>
	static Vector3 v = new Vector3();
	
	public static Vector3 getVector3(float x, float y, float z)
	{
		NowPosition.x = x;
		NowPosition.y = y;
		NowPosition.z = z;
		return NowPosition;
	}
	
	public static Vector2 getVector2(float x, float y)
	{
		Position2.x = x;
		Position2.y = y;
		return Position2;
	}
	
	public static int[] ArrayCopy(int[] des,int[] scr)
	{
		// Copies des.Length elements, so scr must be at least that long.
		for(int i = 0; i < des.Length; i++)
		{
			des[i] = scr[i];
		}
		return des;
	}
	
	public static float[] ArrayCopy(float[] des,float[] scr)
	{
		for(int i = 0; i < des.Length; i++)
		{
			des[i] = scr[i];
		}
		return des;
	}
	
	public static float[] ArrayAdd(float[] des,float value)
	{
		for(int i = 0; i < des.Length; i++)
		{
			des[i] = des[i] + value;
		}
		return des;
	}
	
	
	// 判断是否发生碰撞
	public static bool isCon(float x, float y, Bounds box)
	{
		v.x = x;
		v.y = y;
		if (box.Contains(v) == true)
			return true;
		return false;
	}
	
	// 判断是否发生碰撞
	public static bool isCon(Bounds box1, Bounds box2)
	{
		if (box1.Intersects(box2) == true)
			return true;
		return false;
	}
	
	//新碰撞判断
	public static bool isCon(float[] box1,float[] box2)
	{
		// Boxes are [minX, minY, maxX, maxY], as BoundtoBox fills them. A box with zero width
		// never collides.
		if (box1[0] == box1[2])
			return false;
		if (box2[0] == box2[2])
			return false;
		
		// Edges that only touch still count as overlap.
		if ( (box1[0] <= box2[2] && box1[2] >= box2[0] && box1[1] <= box2[3] && box1[3] >=box2[1])
			|| (box1[0] >= box2[0] && box1[2] <= box2[2] && box1[1] >= box2[1] && box1[3] <= box2[3]) )
		{
			return true;
		}
		return false;
	}
	
	public static float[] BoundtoBox(float[] box,Bounds bound)
	{
		box[0] = bound.min.x;
		box[1] = bound.min.y;
		box[2] = bound.max.x;
		box[3] = bound.max.y;
		return box;
	}
	
	/// <summary>
	/// Left-pads value with zeros, e.g. ("7", 3) gives "007". Strings already num characters or longer
	/// are returned unchanged.
	/// </summary>
	public static string getNumString(string value,int num)
	{
		string str = string.Empty;
		// When value is already num characters or longer, the loop does not run.
		for(int i = 0; i < num - value.Length; i++)
		{
			str = str + "0";
		}
		str = str + value;
		return str;
	}
	
	public static int getSn(int a1,int n,int d)
	{
		// Sum of the first n terms of an arithmetic series; for example, a1=2, n=3, d=1 gives 6 +
		// 3 = 9, which is 2+3+4.
		return (a1 * n) + ((n*(n-1)*d)/2);
	}
	
	public static int[] GetRandomN(int min, int max, int n)
	{
		int[] tempN = new int[n];
		
		int m = 0;
		// Random.Range with ints excludes max. If n is greater than max - min, the loop never
		// ends; duplicate picks are redrawn.
		while(m < n)
		{
			int k = Random.Range(min, max);
			bool dup = false;
			for(int i = 0; i < m; i++)
			{
				if(tempN[i] == k)
				{
					dup = true; 
				}
			}
			if(!dup)
			{
				tempN[m] = k;
				m++;
			}
		}
		return tempN;
	}
	
	public static bool compare(int value0, int operate, int value1)
	{
		// operate uses the codes 0 to 5 declared at the top; any other code returns false.
		switch(operate)
		{
		case GT:	return value0 > value1;
		case GE:	return value0 >= value1;
		case EQ:	return value0 == value1;
		case LE:	return value0 <= value1;
		case LT:	return value0 < value1;
		case NE:	return value0 != value1;
		default: return false;
		}
	}
	
}
