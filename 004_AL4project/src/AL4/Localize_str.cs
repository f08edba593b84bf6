namespace AL4 {
public partial class AL4_system {
	// The message table: every message the compiler prints is read from
	// Localize_str[k + First_localize_item_C_X]. Each class with messages starts with an empty entry.
	// The translations that C_Localize_str loads replace entries in it.
	public static string[] Localize_str = new string[] {
		"",
	};
}
}
