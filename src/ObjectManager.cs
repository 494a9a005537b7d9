/*
 * Keeps the puzzle grid: a cubes array indexed [x, y] and the local positions recorded as each
 * cube is added. isSwitch checks a move, and SwapCubes applies it by walking GamePlay.emptyCube
 * toward the picked cube and then moving each shifted cube to its slot's position. AllCubesPlace
 * tests for the solved order. GetRandomCube picks movable cubes, alternating between row and
 * column.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectManager 
{
	/// <summary>
	/// Cubes font.
	/// </summary>
	private Cube [,]cubes;
	/// <summary>
	/// Positions of cubes.
	/// </summary>
	private Vector3 [,]posCubes;

	private bool direction;

	public ObjectManager(int sizeX, int sizeY)
	{
		cubes = new Cube[sizeX, sizeY];
		posCubes = new Vector3[sizeX, sizeY];
	}

	public List<Cube> GetCubes()
	{
		List<Cube>newCubes = new List<Cube> ();
		for (int y=0; y<GamePlay.sizeY; y++)
		{
			for (int x=0; x<GamePlay.sizeX; x++)
			{
				newCubes.Add(cubes[x, y]);
			}
		}
		return newCubes;
	}

	public void AddCube(int x, int y, Cube cube)
	{
		cubes[x, y] = cube;
		cube.posIJ[0] = x;
		cube.posIJ[1] = y;
		posCubes[x, y] = cube.transform.localPosition;
    }

    public bool isSwitch(Cube cubeMove)
    {
        int x = cubeMove.posIJ[0] - GamePlay.emptyCube.posIJ[0];
        int y = cubeMove.posIJ[1] - GamePlay.emptyCube.posIJ[1];
        // Exactly one offset must be zero: the cube must share the empty cube's row or column, but
        // must not be the empty cell itself.
        if ((x == 0) ^ (y == 0))
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Swaps the cubes.
	/// </summary>
	/// <param name="cube">Cube move.</param>
	public void SwapCubes(Cube cube, bool isAnimation)
	{
		int x = cube.posIJ[0] - GamePlay.emptyCube.posIJ[0];
		int y = cube.posIJ[1] - GamePlay.emptyCube.posIJ[1];

		if(x==0)
		{
			int direction = y/Mathf.Abs(y);
			int pos = GamePlay.emptyCube.posIJ[1];
			// The bound reads cube.posIJ, which changes once the picked cube is swapped. For
			// example, with the empty cell at 0 and the cube at 2, the loop runs i=0 and i=1,
			// leaving the empty cell at 2 and the cube at 1.
			for(int i=pos;i!=cube.posIJ[1]+direction;i+=direction)
			{
				Cube tmp = cubes[cube.posIJ[0], i+direction];
				cubes[cube.posIJ[0], i+direction] = cubes[cube.posIJ[0], i];
				cubes[cube.posIJ[0], i] = tmp;
				
				cubes[cube.posIJ[0], i].posIJ[1] = i;
				cubes[cube.posIJ[0], i+direction].posIJ[1] = i+direction;
				GamePlay.emptyCube.posIJ[1] = i+direction;
			}
			// Moves each shifted cube, from the old empty slot up to the picked cube's new slot,
			// to that slot's recorded position.
			for(int i=pos;i!=cube.posIJ[1]+direction;i+=direction)
			{
				cubes[cube.posIJ[0], i].MoveToPosition(posCubes[cube.posIJ[0], i], isAnimation);
			}
		}
		else
		{
			int direction = x/Mathf.Abs(x);
			int pos = GamePlay.emptyCube.posIJ[0];
			for(int i=pos;i!=cube.posIJ[0]+direction;i+=direction)
			{
				Cube tmp = cubes[i+direction, cube.posIJ[1]];
				cubes[i+direction, cube.posIJ[1]] = cubes[i, cube.posIJ[1]];
				cubes[i, cube.posIJ[1]] = tmp;
				
				cubes[i, cube.posIJ[1]].posIJ[0] = i;
				cubes[i+direction, cube.posIJ[1]].posIJ[0] = i+direction;
				GamePlay.emptyCube.posIJ[0] = i+direction;
			}
			for(int i=pos;i!=cube.posIJ[0]+direction;i+=direction)
			{
				cubes[i, cube.posIJ[1]].MoveToPosition(posCubes[i, cube.posIJ[1]], isAnimation);
			}
		}
	}

	public void DebugArray()
	{
		for (int y=0; y<GamePlay.sizeY; y++)
		{
			for (int x=0; x<GamePlay.sizeX; x++)
			{
				Debug.Log(cubes[x, y]);
			}
		}
	}

	public bool AllCubesPlace()
	{
		for (int y=0; y<GamePlay.sizeY; y++)
		{
			for (int x=0; x<GamePlay.sizeX; x++)
			{
				// The grid is solved when each cube's numberCube equals its row-major index x +
				// y*sizeX.
				if(cubes[x, y].numberCube != x+y*GamePlay.sizeX)
				return false;
			}
		}
		return true;
	}

	private bool GetDirection()
	{
		direction = !direction;
		return direction;
	}

	public Cube GetRandomCube()
	{
		int x=0;
		int y=0;
		// Successive calls alternate between picking from the empty cube's row and from its
		// column.
		if(GetDirection())
		{
			// Integer Random.Range excludes its max, so x falls in 0..sizeX-2. Incrementing values
			// at or past the empty column skips that column, giving a uniform choice among the
			// other cells in the row.
			x = Random.Range (0,GamePlay.sizeX-1);
			if(x>=GamePlay.emptyCube.posIJ[0])x++;
			return cubes[x, GamePlay.emptyCube.posIJ[1]];
		}
		else
		{
			y = Random.Range (0,GamePlay.sizeY-1);
			if(y>=GamePlay.emptyCube.posIJ[1])y++;
			return cubes[GamePlay.emptyCube.posIJ[0], y];
		}
	}
}
