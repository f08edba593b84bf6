// NATIVE_Log_html (the log path that C_NATIVE_Log_html keeps), moved here unchanged from
// C_Test_report.cs so that the library, which builds C_NATIVE_Log_html, can build it too.
public class NATIVE_Log_html
  {
  public static string Path_html_stored = "";
  }
