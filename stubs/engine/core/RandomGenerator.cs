// Stands in for the engine's RandomGenerator: a seeded pseudo-random sequence (same seed, same numbers).

public class RandomGenerator {
	// Park-Miller minimal standard generator; the seed is the current state.
	public uint seed = 1;

	public RandomGenerator() {
	}

	public uint nextInt() {
		if (seed % 2147483647u == 0) seed = 1;
		seed = (uint)((ulong)(seed % 2147483647u) * 16807ul % 2147483647ul);
		return seed;
	}

	// A number from 0 (included) to 1 (excluded).
	public double nextDouble() {
		return (nextInt() - 1) / 2147483646.0;
	}
}
