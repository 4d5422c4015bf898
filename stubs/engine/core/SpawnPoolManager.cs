// Stands in for the engine's SpawnPoolManager: one pool of destroyed spawns per spawn class.
using System;
using System.Collections.Generic;

public static class SpawnPoolManager {
	static Dictionary<Type, Stack<Spawn>> m_pools = new Dictionary<Type, Stack<Spawn>>();

	public static void PoolSpawn(Type type, Spawn spawn) {
		Stack<Spawn> pool;
		if (!m_pools.TryGetValue(type, out pool)) {
			pool = new Stack<Spawn>();
			m_pools[type] = pool;
		}
		if (pool.Contains(spawn)) return;
		spawn.OnPool();
		pool.Push(spawn);
	}

	// A pooled spawn of that class (its OnUnPool has run), or null.
	public static Spawn UnpoolSpawn(Type type) {
		Stack<Spawn> pool;
		if (!m_pools.TryGetValue(type, out pool) || pool.Count == 0) return null;
		Spawn spawn = pool.Pop();
		spawn.OnUnPool();
		return spawn;
	}

	public static void ClearPools() {
		m_pools.Clear();
	}
}
