// Stands in for the engine's FontPick: how a text field picks its font for the characters it shows.
public enum FontPick {
	DEFAULT,
	ALL,
	ASC2_GOOD,
	ASIA,
	FORCE_DEFAULT,
	FOREIGN_CHARACTERS,
	GOTHIC_20,
	GOTHIC_CAPS_12,
	JAPANESE_IN_NEW_FORMAT,
	NORMAL,
	NORMAL_CUSTOM_SPACING,
	STORY_SELECT,
	STRICT,
	UI,
	USING_FLASH_FONT,
	USING_HANDMADE_FONT
}
