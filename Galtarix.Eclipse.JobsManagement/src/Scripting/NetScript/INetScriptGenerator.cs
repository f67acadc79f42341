using Galtarix.EclipseModule;

namespace Galtarix.Eclipse.Scripting.NetScript
{
    /// <summary>
    /// Creates, edits and compiles a job's document validation script, kept in the folder named
    /// by the script id under the scripts path.
    /// </summary>
    public interface INetScriptGenerator
    {
        /// <summary>
        /// Writes a new script for the index fields, with a validation method for the document and
        /// one for each field.
        /// </summary>
        void GenerateDocumentScript(string scriptsPath, string projectName, string className, IndexFields indexFields, string scriptID);

        /// <summary>
        /// Lets the user edit the script and compile it.
        /// </summary>
        void EditDocumentScript(string scriptsPath, string projectName, string className, string scriptID);

        /// <summary>
        /// True when the script has been compiled since it was last changed.
        /// </summary>
        bool IsDocumentScriptCompiled(string scriptsPath, string projectName, string className, string scriptID);

        /// <summary>
        /// Runs the compiled script's DocumentValidate on the document or, given a field's name,
        /// that field's method with the value; what the script throws is thrown as an
        /// EclipseExceptionEx with its message. A script not compiled, or without the method, runs
        /// nothing.
        /// </summary>
        void RunDocumentScript(string scriptsPath, string projectName, string scriptID, Document document, string fieldName, string value);
    }
}
