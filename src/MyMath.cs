/*
 * Shared math helpers: lookup-table sine and cosine in half-degree steps, squared distances,
 * angles in degrees, seeded random values and a shuffle. Seeded values reseed UnityEngine.Random
 * from roomSeed, so the same seed and inputs give the same value, and each is also handed to
 * FlashUtils.SetParserRandom.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MyMath
{
	public static bool isInit = false;

	public static VectorFlash<float> tabCos = new VectorFlash<float>();

	public static VectorFlash<float> tabSin = new VectorFlash<float>();

	public static int roomSeed = MathFlash.floorInt(MathFlash.random() * 99999f);

	public static bool DEBUG_useMathRandom = false;

	public MyMath()
	{
	}

	public static void init()
	{
		if (!isInit)
		{
			isInit = true;
			// 720 entries from 0 to 359.5 degrees, half a degree apart; myCos and mySin need this
			// to have run.
			float halfDegreeRad = MathFlash.PI / 360f;
			for (int i = 0; i < 720; i++)
			{
				tabCos.push(MathFlash.cos((float)i * halfDegreeRad));
				tabSin.push(MathFlash.sin((float)i * halfDegreeRad));
			}
			// Entry 360 is 180 degrees; it is set to exactly zero.
			tabSin[360] = 0f;
		}
	}

	public static float myCos(float n)
	{
		return tabCos[getIndex(n)];
	}

	public static float mySin(float n)
	{
		return tabSin[getIndex(n)];
	}

	private static int getIndex(float n)
	{
		while (n < 0f)
		{
			n += 360f;
		}
		while (n >= 360f)
		{
			n -= 360f;
		}
		// Wraps into [0, 360) first; -90 becomes 270 and index 540.
		return MathFlash.floorInt(n * 2f);
	}

	public static float distSquared(float x1, float y1, float x2, float y2)
	{
		float dx = x1 - x2;
		float dy = y1 - y2;
		return dx * dx + dy * dy;
	}

	public static float distSquaredPoint(Point p1, Point p2)
	{
		return distSquared(p1.x, p1.y, p2.x, p2.y);
	}

	/// <summary>
	/// Argument order is x1, x2, y1, y2; the result is the angle in degrees of the vector from (x2,
	/// y2) to (x1, y1), e.g. (0, 1) gives 90.
	/// </summary>
	public static float GetRotation(float x1, float x2, float y1, float y2)
	{
		float dx = x1 - x2;
		float dy = y1 - y2;
		return GetRotationFromVelocity(dx, dy);
	}

	public static float GetRotationFromVelocity(float vx, float vy)
	{
		float angleRad = MathFlash.atan2(vy, vx);
		return angleRad / MathFlash.PI * 180f;
	}

	public static float randomFromNumPlayed(int numPlayed)
	{
		// Reseeds the global UnityEngine.Random state, which also affects later unseeded uses of
		// it.
		UnityEngine.Random.InitState(roomSeed + numPlayed);
		float value = UnityEngine.Random.value;
		FlashUtils.SetParserRandom(value);
		return value;
	}

	public static float randomFromMetaSpawn(MetaSpawn metaSpawn, int offset)
	{
		if (DEBUG_useMathRandom)
		{
			return MathFlash.random();
		}
		if (metaSpawn.isNull())
		{
			return MathFlash.random();
		}
		int seed = Mathf.RoundToInt(roomSeed + metaSpawn.idInSong * 161803398);
		if (offset > 0)
		{
			seed += 100000 + offset;
		}
		else
		{
			// Offset 3 adds 100003 and offset -3 adds 100030.
			seed += 100000 + offset * -10;
		}
		if (metaSpawn.randomOffset > 0)
		{
			seed += 500000 + metaSpawn.randomOffset;
		}
		seed %= int.MaxValue;
		UnityEngine.Random.InitState(seed);
		float value = UnityEngine.Random.value;
		FlashUtils.SetParserRandom(value);
		return value;
	}

	public static void setRoomSeed(int pRoomSeed)
	{
		roomSeed = pRoomSeed;
	}

	public static void generateNewSeed()
	{
		roomSeed = Mathf.RoundToInt(UnityEngine.Random.value * 999999f);
	}

	/// <summary>
	/// Shuffles the list in place (Fisher-Yates): pickIndexUpTo(s) answers an index from 0 to s.
	/// </summary>
	public static void shuffle<T>(IList<T> list, Func<int, int> pickIndexUpTo)
	{
		// Lists of zero or one item skip the loop, so pickIndexUpTo is never called.
		for (int s = list.Count - 1; s > 0; s--)
		{
			int j = pickIndexUpTo(s);
			T tmp = list[s];
			list[s] = list[j];
			list[j] = tmp;
		}
	}
}
