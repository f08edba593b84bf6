// NATIVE_Log_html (the log path that C_NATIVE_Log_html keeps), moved here unchanged from
// Methods_C_Test_report.2.cs so that the library, which builds C_NATIVE_Log_html, can build it too.
public class NATIVE_Log_html
  {
  public static string Path_html_stored = "";
  }
