// Stands in for the engine's Colors and ColorsFlash: named colours as 0xRRGGBB.

public static class Colors {
	public const uint black = 0x000000;
	public const uint white = 0xFFFFFF;
}

public static class ColorsFlash {
	public const int white = 0xFFFFFF;
}
