/*
 * Reads and writes Windows registry values through integer handles that index a static list of
 * settings objects. Create_new_configure builds a full key path from an area code, an application
 * name and a relative path. It stores the object in the first free slot and returns that slot as
 * the handle that every other static method takes. The value methods call Registry.GetValue and
 * Registry.SetValue with the stored path. The delete and list methods open the key through
 * create_key, which picks the hive from the path's root name. Each object's write and create flags
 * decide whether the value methods reach their write step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

public class AL4_configuration {
    private string Key_name;
    /// <summary>
    /// Read_only blocks SetValue in the value methods; Can_create decides whether those methods go
    /// on to the write step when the value is missing.
    /// </summary>
    private bool Read_only, Can_create;

    public static List<AL4_configuration> All_configs = new List<AL4_configuration>();

    /// <summary>
    /// Reuses the first null slot, so a handle freed by nulling its slot is handed out again: with
    /// slots [a, null, b] the new object lands in slot 1 and 1 is returned.
    /// </summary>
    public static int Create_new_configure(int Area, string Path, string Name, bool Write, bool Create) {
        int I = All_configs.IndexOf(null);
        if (I < 0) {
            I = All_configs.Count;
            All_configs.Add(null);
        }
        All_configs[I] = new AL4_configuration(Area, Path, Name, Write, Create);
        return I;
    }

    public AL4_configuration(int Area, string Path, string Name, bool Write, bool Create) {
        Key_name = Path;
        // A path already starting with HKEY_ is kept whole; otherwise area 1 roots it under
        // HKEY_LOCAL_MACHINE and area 0 under the application's Software key, e.g. area 0, name
        // App, path Opts gives HKEY_CURRENT_USER\Software\App\Opts. Other area codes leave a
        // relative path unchanged.
        if (Area == 1 && !starting(Key_name, "HKEY_")) {
            Key_name = "HKEY_LOCAL_MACHINE\\" + Key_name;
        } else if (Area == 0 && !starting(Key_name, "HKEY_")) {
            Key_name = "HKEY_CURRENT_USER\\Software\\" + Name + "\\" + Key_name;
        }
        Read_only = !Write;
        Can_create = Create;
    }

    public static string Value_string(int Handle, string Name_value, string New_value, bool Set_new) {
        AL4_configuration configuration = All_configs[Handle];
        string result = "";
        // An exception from the read leaves result at its empty default rather than null, so the
        // missing-value check below is passed over and the write step still runs.
        try {
            result = (string)Registry.GetValue(configuration.Key_name, Name_value, null);
        } catch { }
        if (result == null) {
            result = "";
            if (!configuration.Can_create)
                return result;
        }
        // The string returned is the value read before this write, not New_value; the integer and
        // boolean methods behave the same way.
        if (Set_new && !configuration.Read_only) {
            Registry.SetValue(configuration.Key_name, Name_value, New_value);
        }
        return result;
    }

    public static int Value_integer(int Handle, string Name_value, int New_value, bool Set_new) {
        AL4_configuration configuration = All_configs[Handle];
        object result = Registry.GetValue(configuration.Key_name, Name_value, null);
        if (result == null) {
            result = 0;
            if (!configuration.Can_create)
                return 0;
        }
        if (Set_new && !configuration.Read_only) {
            Registry.SetValue(configuration.Key_name, Name_value, New_value);
        }
        // A missing value yields 0 here; a stored value that is not a 32-bit integer makes this
        // cast throw.
        return (int)result;
    }

    public static bool Value_boolean(int Handle, string Name_value, bool New_value, bool Set_new) {
        AL4_configuration configuration = All_configs[Handle];
        object result = Registry.GetValue(configuration.Key_name, Name_value, null);
        if (result == null) {
            result = false;
            if (!configuration.Can_create)
                return false;
        }
        if (Set_new && !configuration.Read_only) {
            // Booleans are stored as the integers 1 and 0.
            Registry.SetValue(configuration.Key_name, Name_value, (New_value ? 1 : 0));
        }
        // A missing value was replaced above by the bool false, whose cast to int throws, so the
        // catch returns false for it just as for any non-integer value.
        try {
            return ((int)result != 0);
        } catch {
            return false;
        }
    }

    public static string Binary_get(int Handle, string Name_value) {
        string tmp = "";
        AL4_configuration configuration = All_configs[Handle];
        try {
            object result = Registry.GetValue(configuration.Key_name, Name_value, null);
            // A missing value makes bytes null and a non-binary value fails this cast; either
            // exception goes to AL4_system.Any_exception and the empty string is returned.
            byte[] bytes = (byte[])result;
            for (int I = 0; I < bytes.Length; I++) {
                // Each byte becomes the char with the same code, 0 to 255.
                tmp += (char)bytes[I];
            }
        } catch (Exception X) {
            AL4.AL4_system.Any_exception(X);
        }
        return tmp;
    }

    public static bool Value_present(int Handle, string Name_value) {
        AL4_configuration configuration = All_configs[Handle];
        object result = Registry.GetValue(configuration.Key_name, Name_value, null);
        return result != null;
    }

    public static void Value_delete(int Handle, string Name_value) {
        AL4_configuration configuration = All_configs[Handle];
        // create_key opens the key, creating it if absent, because DeleteValue works on an opened
        // key rather than on a path.
        RegistryKey tmp = configuration.create_key(configuration.Key_name);
        object result = Registry.GetValue(configuration.Key_name, Name_value, null);
        if (result != null) {
            tmp.DeleteValue(Name_value);
        }
    }

    public static void Subkey_delete(int Handle, string Name_subkey) {
        try {
            AL4_configuration configuration = All_configs[Handle];
            RegistryKey tmp = configuration.create_key(configuration.Key_name);
            // Any failure while opening or deleting is swallowed, so a missing key or denied
            // access makes the call return silently.
            RegistryKey tmp2 = tmp.OpenSubKey(Name_subkey);
            if (tmp2 != null) {
                tmp2 = null;
                tmp.DeleteSubKeyTree(Name_subkey);
            }
        } catch { }
    }

    public static void Values_list(int Handle, AL4.ArrayStr List) {
        // Cleared first, so the list ends up holding only this key's names.
        List.Clear();
        AL4_configuration configuration = All_configs[Handle];
        RegistryKey tmp = configuration.create_key(configuration.Key_name);
        foreach (string x in tmp.GetValueNames()) {
            List.Add(x);
        }
    }

    public static void Subkeys_list(int Handle, AL4.ArrayStr List) {
        List.Clear();
        AL4_configuration configuration = All_configs[Handle];
        RegistryKey tmp = configuration.create_key(configuration.Key_name);
        foreach (string x in tmp.GetSubKeyNames()) {
            List.Add(x);
        }
    }

    private bool starting(string X, string Y) {
        // The length check keeps Substring from throwing when X is shorter than the prefix.
        return X.Length >= Y.Length && X.Substring(0, Y.Length) == Y;
    }
    private Microsoft.Win32.RegistryKey create_key(string key_name) {
        string R = key_name;
        RegistryKey Key = null;
        if (starting(R, "HKEY_CURRENT_USER\\")) {
            Key = Registry.CurrentUser;
        } else if (starting(R, "HKEY_LOCAL_MACHINE\\")) {
            Key = Registry.LocalMachine;
        } else if (starting(R, "HKEY_CURRENT_CONFIG\\")) {
            Key = Registry.CurrentConfig;
        } else if (starting(R, "HKEY_CLASSES_ROOT\\")) {
            Key = Registry.ClassesRoot;
        } else if (starting(R, "HKEY_PERFORMANCE_DATA\\")) {
            Key = Registry.PerformanceData;
        } else if (starting(R, "HKEY_USERS")) {
            Key = Registry.Users;
        } else
            return null;
        // Strips the root name up to the first backslash, so HKEY_CURRENT_USER\Software\App gives
        // the hive CurrentUser and the relative path Software\App.
        for (int I = 0; I < R.Length; I++) {
            if (R[I] == '\\') {
                R = R.Substring(I + 1, R.Length - I - 1);
                break;
            }
        }
        // CreateSubKey opens the subkey for writing and creates any missing levels on the way.
        return Key.CreateSubKey(R);
    }
}
