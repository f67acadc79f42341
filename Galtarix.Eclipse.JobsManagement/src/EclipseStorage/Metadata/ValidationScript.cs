using System;

namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    /// <summary>
    /// A job's validation script: its ID (the name of its folder), its project and when it was
    /// last written.
    /// </summary>
    [Serializable]
    public class ValidationScript
    {
        [NonSerialized]
        private bool _isChanged;

        public string ScriptID { get; set; }

        public string ProjectName { get; set; }

        public ScriptType ScriptType { get; set; }

        public DateTime LastWriteTime { get; set; }

        public bool IsChanged { get { return _isChanged; } set { _isChanged = value; } }
    }
}
