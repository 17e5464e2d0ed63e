/*
 * Finds a greedy route across a square grid of ints, where 0 marks an open cell, by repeatedly
 * stepping to the open, unvisited neighbour nearest the destination. The constructor stores the
 * map and its size; setStart and setDestination must be called before Solve. Solve builds the
 * steps in path, counting valid entries in pathSize, then writes route into the map for each step
 * after the start. Directions 0 to 3 mean +x, +z, -x and -z.
 */
using UnityEngine;

public class MazeSolver {
    
    

	int tableSize, startX, startZ, destinationX, destinationZ;
	int[,] map;
	/// <summary>
	/// Each entry is a 1x2 array holding the x then z of one step.
	/// </summary>
	int[][,] path;
    int pathSize;
    int route = 5;
	int previousDirection = 4; //previousDirection = 4 by Default, meaning null.
	bool isFirstMove = true;



    public MazeSolver (int[,] map, int tableSize)
    {
        setMap (map);
		setTableSize (tableSize);
    }

	//SPEED: GOOD
	bool isOpositeToPreviousDirection(int direction, int previousDirection) {
		if (direction == 0 && previousDirection == 2) return true;
		if (direction == 1 && previousDirection == 3) return true;
		if (direction == 2 && previousDirection == 0) return true;
		if (direction == 3 && previousDirection == 1) return true;
		return false;
	}

	public int[,] Solve()
	{
		// Capacity is one entry per grid cell, and the loop never writes past it.
		path = new int[tableSize * tableSize][,];
		path[0] = new int[,] {{startX, startZ}}; path[1] = findAdjacentPointClosestToDestination (startX, startZ); pathSize = 2;

		for (int i = 2; i < tableSize*tableSize; i++) {
			path [i] = findAdjacentPointClosestToDestination (path [i - 1] [0, 0], path [i - 1] [0, 1]);
			// A step equal to the previous one means no direction was available, so the walk
			// stops.
			if (path[i][0,0]==path[i-1][0,0] && path[i][0,1]==path[i-1][0,1]) break;
			// pathSize equals i here, so this tests path[i-1]; on success the newly computed
			// path[i] is not counted.
			if (ifImOneBlockAway())
				break;
			pathSize++;
		}
		plotPathOnMap ();
		return map;
	} // end Solve

	//SPEED: GOOD
	bool ifImOneBlockAway() {
		// A Euclidean distance of at most 1 means the cell is the destination or orthogonally next
		// to it; diagonal neighbours are about 1.41 away.
		if (calculateDistance (path[pathSize-1][0,0], path[pathSize-1][0,1], destinationX, destinationZ) <= 1)
			return true;
		return false;
	}

	//SPEED: GOOD
	public int getPathSize() {
		return this.pathSize;
	}

	//SPEED: GOOD
	void plotPathOnMap() {
		// Starts at 1, leaving the start cell unmarked; the map array is the caller's, so Solve
		// changes it in place.
		for (int i = 1; i < pathSize; i++) { 
			map[path[i][0,0], path[i][0,1]] = route; 
		}
	}

	//SPEED: GOOD
	public int[][,] getPath() {
		return path;
	}

	//SPEED: GOOD
	int[,] findAdjacentPointClosestToDestination(int x, int z) {
		
		// The max integer variable value is used as the default value to indicate failure.
		float currDistance = calculateDistance (x, z, destinationX, destinationZ);
		float minDistance = float.MaxValue;
		var minDirection = int.MaxValue;
		float[] distances = new float[4];
		float[] trueDistances = new float[4];
		
		distances [0] = calculateDistance (x + 1, z, destinationX, destinationZ);
		distances [1] = calculateDistance (x, z + 1, destinationX, destinationZ);
		distances [2] = calculateDistance (x - 1, z, destinationX, destinationZ);
		distances [3] = calculateDistance (x, z - 1, destinationX, destinationZ);

		// Cells on the border never move (those on the last row or column find no open direction),
		// which keeps neighbour indexing within the array.
		if (x >= tableSize || z >= tableSize || z <= 0 || x <= 0) {
			return new int[,] { { x, z} };
		}
		
		// Each pass takes the nearest remaining direction; blocked or visited ones are set to
		// MaxValue, while an accepted one stays smallest and is picked again in later passes, so
		// the first accepted direction wins. If none passes, minDirection stays int.MaxValue and
		// the same point is returned.
		for (int i = 0; i < 4; i++) {
			int nextDirection = findMinPos (distances);
			if (isPointInDirectionOpen(x, z, nextDirection) && !haveMovedThereBefore(x, z, nextDirection)) {
				minDirection = nextDirection;
			} else {
				distances [nextDirection] = float.MaxValue; continue;
			}
		}
		isFirstMove = false;
		previousDirection = minDirection;
		
		if(minDirection == 0 ) return new int[,] {{x+1, z}};
		if(minDirection == 1 ) return new int[,] {{x, z+1}};
		if(minDirection == 2 ) return new int[,] {{x-1, z}};
		if(minDirection == 3 ) return new int[,] {{x, z-1}};
		return new int[,] { { x, z } };
	}

	public bool haveMovedThereBefore(int x, int z, int direction) {
		for (int i = 0; i < pathSize; i++) {
			if (direction == 0  && path [i] [0, 0] == x + 1 && path [i] [0, 1] == z) return true;
			if (direction == 1  && path [i] [0, 0] == x && path [i] [0, 1] == z+1) return true;
			if (direction == 2  && path [i] [0, 0] == x - 1 && path [i] [0, 1] == z) return true;
			if (direction == 3  && path [i] [0, 0] == x && path [i] [0, 1] == z - 1) return true;
		}
		return false;
	}
    
    //SPEED: GOOD
    public float findMin(float[] distances)
    {
        float min = float.MaxValue;
        for (int i = 0; i < 4; i++)
        {
            if (min >= distances[i])
            {
                min = distances[i];
            }
            else continue;
        }
        return min;
    }

	//SPEED: GOOD
	public int findMinPos(float[] distances)
	{
		float min = float.MaxValue;
		var pos = int.MaxValue;
		for (int i = 0; i < 4; i++)
		{
			if (min >= distances[i])
			{
				min = distances[i];
				pos = i;
			}
			else continue;
		}
		return pos;
	}


	//SPEED: GOOD
	public bool isPointInDirectionOpen(int x, int z, int direction)
	{
		//is there a point is that direction?? No: return false
		if (x + 1 >= tableSize || z + 1 >= tableSize || z - 1 < 0 || x - 1 < 0) {
			return false;
		}
		//is that point open? yes: return true
		if (direction == 0 && map [x + 1, z] == 0) return true;
		if (direction == 1 && map [x, z + 1] == 0) return true;
		if (direction == 2 && map [x - 1, z] == 0) return true;
		if (direction == 3 && map [x, z - 1] == 0) return true;
		return false;
	}

	//SPEED: GOOD
	float calculateDistance(float Ax, float Az, float Bx, float Bz) {
		return Mathf.Sqrt((Ax-Bx)*(Ax-Bx)+(Az-Bz)*(Az-Bz));
	}
	
	//SPEED: GOOD
	bool isPointOpen (int x, int z) {
		if (map [x, z] == 0)
			return true;
		return false;
	}


	public void setDestination(int x, int z)
	{
		destinationX = x;
		destinationZ = z;
	}

	public void setStart(int x, int z)
	{
		startX = x;
		startZ = z;
	}

	public void setMap(int[,] map)
	{
		this.map = map;
	}

	public void setTableSize(int tableSize)
	{
		this.tableSize = tableSize;
	}

	string convertIntToDirection(int direction) {
		if (direction == 0) return "down";
		if (direction == 1) return "right";
		if (direction == 2) return "up";
		if (direction == 3) return "left";
		return "no such direction";
	}
}//end of class
