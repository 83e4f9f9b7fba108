/*
 * Converts indices and flags to game enums and back.
 */
using UnityEngine;

public class Structs : Singleton<Structs>
{

	public StartSpace ConvertToStartSpace(int index)
	{
		// The cases follow the enum declaration order, so 0 to 4 match a cast; any other value
		// gives Center.
		switch (index)
		{
			case 0:
				return StartSpace.Blue;
			case 1:
				return StartSpace.Green;
			case 2:
				return StartSpace.Red;
			case 3:
				return StartSpace.Yellow;
			case 4:
				return StartSpace.Center;
		}
		return StartSpace.Center;
	}

	public StartSpaceStatus ConvertToStartSpaceStatus(int index)
	{
		// Wraps by 3, e.g. 4 gives User; negative remainders such as -1 match no case and give
		// CPU.
		index %= 3;
		switch (index)
		{
			case 0:
				return StartSpaceStatus.CPU;
			case 1:
				return StartSpaceStatus.User;
			case 2:
				return StartSpaceStatus.None;
		}
		return StartSpaceStatus.CPU;
	}

	public bool ConvertIntToBool(int number0_1)
	{
		// Any nonzero value, including a negative one, reads as true.
		if (number0_1 == 0)
			return false;
		return true;
	}

	public int ConvertBoolToInt(bool value)
	{
		if (value)
			return 1;
		return 0;
	}

}

public enum StartSpace { Blue, Green, Red, Yellow, Center }

public enum StartSpaceStatus { CPU, User, None }

public enum PawnStatus { StartSpace, Running, Home, Finish }
