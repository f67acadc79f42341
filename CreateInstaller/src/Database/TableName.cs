/*
 * Immutable description of a list: Name is the internal name passed to the web service calls, and
 * DisplayName is the title it was found by. LoadTable sets SqlKey to empty and AllowPreload to
 * true.
 */
namespace CreateInstaller.Database {
  public class TableName {
    private readonly string m_Name = string.Empty;
    private readonly string m_DisplayName = string.Empty;
    private readonly string m_SqlKey = string.Empty;
    private readonly bool m_AllowPreload;

    public string Name {
      get { return m_Name; }
    }

    public string DisplayName {
      get { return m_DisplayName; }
    }

    public string SqlKey {
      get { return m_SqlKey; }
    }

    public bool AllowPreload {
      get { return m_AllowPreload; }
    }

    public TableName(string name, string displayName, string sqlKey, bool allowPreload) {
      m_Name = name;
      m_DisplayName = displayName;
      m_SqlKey = sqlKey;
      m_AllowPreload = allowPreload;
    }
  }
}
