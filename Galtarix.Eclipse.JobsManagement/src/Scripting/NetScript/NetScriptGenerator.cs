/*
 * Generates, edits, compiles and runs per-job validation scripts, each kept as C# source under
 * scriptsPath/scriptID. GenerateDocumentScript writes a stub class with a DocumentValidate method
 * and one <field>_Validate method per index field. EditDocumentScript shows the source in
 * ScriptEditorForm, whose Compile event saves the text and builds the .dll beside it.
 * IsDocumentScriptCompiled treats a script as built only while its .dll is at least as new as its
 * .cs. RunDocumentScript loads that .dll, finds the class named after the project and calls the
 * method for the field, turning any exception the script throws into an EclipseExceptionEx.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Galtarix.Eclipse.CommonException;
using Galtarix.EclipseModule;
using Microsoft.CSharp;

namespace Galtarix.Eclipse.Scripting.NetScript
{
    /// <summary>
    /// Keeps a validation script as C# source (&lt;project&gt;.cs) in its folder and compiles it
    /// there into &lt;project&gt;.dll against the script object model (Galtarix.EclipseModule).
    /// Project and class names are made identifiers by replacing other characters with "_", as the
    /// job's stored project name is.
    /// </summary>
    public class NetScriptGenerator : INetScriptGenerator
    {
        // Compiled scripts by file and write time, each loaded from its bytes once, so that the
        // file stays free to be compiled again.
        private static readonly ConcurrentDictionary<string, Assembly> s_Assemblies = new ConcurrentDictionary<string, Assembly>();

        public void GenerateDocumentScript(string scriptsPath, string projectName, string className, IndexFields indexFields, string scriptID)
        {
            // The folder is created before the source is written; CreateDirectory does nothing
            // when the folder already exists.
            string folder = Path.Combine(scriptsPath, scriptID);
            Directory.CreateDirectory(folder);

            StringBuilder source = new StringBuilder();
            source.AppendLine("using System;");
            source.AppendLine("using Galtarix.EclipseModule;");
            source.AppendLine();
            source.AppendLine("namespace EclipseScripts");
            source.AppendLine("{");
            source.AppendFormat("    /// <summary>Validation script of the job \"{0}\". Throw an exception to reject a value; its message is shown.</summary>", className).AppendLine();
            // The class gets the identifier of className, but RunDocumentScript looks the class up
            // by the identifier of projectName, so a generated script is found only when the two
            // names map to the same identifier.
            source.AppendFormat("    public class {0}", ToIdentifier(className)).AppendLine();
            source.AppendLine("    {");
            source.AppendLine("        public void DocumentValidate(Document document)");
            source.AppendLine("        {");
            source.AppendLine("        }");
            foreach (IndexField indexField in indexFields)
            {
                source.AppendLine();
                source.AppendFormat("        /// <summary>Validates the value of the index field \"{0}\".</summary>", indexField.Name).AppendLine();
                // Method names follow the rule RunDocumentScript uses to find them: ToIdentifier
                // of the field name plus "_Validate", e.g. the field "Invoice No" gives
                // Invoice_No_Validate.
                source.AppendFormat("        public void {0}_Validate(Document document, string value)", ToIdentifier(indexField.Name)).AppendLine();
                source.AppendLine("        {");
                source.AppendLine("        }");
            }
            source.AppendLine("    }");
            source.AppendLine("}");

            // Overwrites any existing source, and since the .cs is now newer than any old .dll,
            // IsDocumentScriptCompiled reports false until the script is compiled again.
            File.WriteAllText(SourceFile(scriptsPath, projectName, scriptID), source.ToString(), Encoding.UTF8);
        }

        public void EditDocumentScript(string scriptsPath, string projectName, string className, string scriptID)
        {
            string sourceFile = SourceFile(scriptsPath, projectName, scriptID);
            if (!File.Exists(sourceFile))
            {
                throw new FileNotFoundException("The validation script does not exist.", sourceFile);
            }

            using (ScriptEditorForm editor = new ScriptEditorForm(ToIdentifier(projectName), File.ReadAllText(sourceFile)))
            {
                // Each Compile click saves first, so the compiler reads the text on screen, then
                // shows the errors or "Compiled.".
                editor.Compile += (sender, e) =>
                {
                    File.WriteAllText(sourceFile, editor.Source, Encoding.UTF8);
                    editor.ShowErrors(Compile(sourceFile, AssemblyFile(scriptsPath, projectName, scriptID)));
                };
                editor.ShowDialog();
                // Saved again only when changed since, so a compiled script stays compiled.
                if (editor.Source != File.ReadAllText(sourceFile))
                {
                    File.WriteAllText(sourceFile, editor.Source, Encoding.UTF8);
                }
            }
        }

        public bool IsDocumentScriptCompiled(string scriptsPath, string projectName, string className, string scriptID)
        {
            string sourceFile = SourceFile(scriptsPath, projectName, scriptID);
            string assemblyFile = AssemblyFile(scriptsPath, projectName, scriptID);
            // A missing file, or a .cs written after the .dll, counts as not compiled; equal write
            // times count as compiled.
            return File.Exists(sourceFile) && File.Exists(assemblyFile) &&
                   File.GetLastWriteTimeUtc(assemblyFile) >= File.GetLastWriteTimeUtc(sourceFile);
        }

        public void RunDocumentScript(string scriptsPath, string projectName, string scriptID, Document document, string fieldName, string value)
        {
            // An uncompiled or stale script is skipped silently, neither run nor reported.
            if (!IsDocumentScriptCompiled(scriptsPath, projectName, projectName, scriptID))
                return;
            string assemblyFile = AssemblyFile(scriptsPath, projectName, scriptID);
            // The key joins the path and the write ticks, so a recompiled .dll gets a new key and
            // is loaded anew while earlier versions stay in the cache; loading from bytes leaves
            // the file unlocked for the next compile.
            Assembly assembly = s_Assemblies.GetOrAdd(assemblyFile + File.GetLastWriteTimeUtc(assemblyFile).Ticks, key => Assembly.Load(File.ReadAllBytes(assemblyFile)));
            Type type = assembly.GetType("EclipseScripts." + ToIdentifier(projectName));
            // A null fieldName selects document-level validation. A missing class or method leaves
            // method null, and the ?. below then skips the whole call, including creating the
            // instance.
            MethodInfo method = type?.GetMethod(fieldName == null ? "DocumentValidate" : ToIdentifier(fieldName) + "_Validate");
            try
            {
                method?.Invoke(Activator.CreateInstance(type), fieldName == null ? new object[] { document } : new object[] { document, value });
            }
            catch (TargetInvocationException exc)
            {
                // The script's own exception arrives wrapped by reflection; only its message is
                // passed on, and that message is the text the user sees.
                throw new EclipseExceptionEx(exc.InnerException.Message);
            }
        }

        /// <summary>
        /// Compiles the source into the assembly file and returns the compiler's errors, one a
        /// line; empty when it compiled.
        /// </summary>
        private static string Compile(string sourceFile, string assemblyFile)
        {
            CompilerParameters parameters = new CompilerParameters
            {
                GenerateExecutable = false,
                OutputAssembly = assemblyFile
            };
            // Scripts can use only System.dll and the assembly holding Document; other references
            // in the source fail to compile.
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add(typeof(Document).Assembly.Location);

            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromFile(parameters, sourceFile);
                // Warnings are dropped, so an empty string means success; each error reads like
                // "(12,5): ; expected".
                return string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()
                    .Where(e => !e.IsWarning)
                    .Select(e => string.Format("({0},{1}): {2}", e.Line, e.Column, e.ErrorText)));
            }
        }

        private static string SourceFile(string scriptsPath, string projectName, string scriptID)
        {
            return Path.Combine(Path.Combine(scriptsPath, scriptID), ToIdentifier(projectName) + ".cs");
        }

        private static string AssemblyFile(string scriptsPath, string projectName, string scriptID)
        {
            return Path.Combine(Path.Combine(scriptsPath, scriptID), ToIdentifier(projectName) + ".dll");
        }

        private static string ToIdentifier(string name)
        {
            // \W turns every character that is not a letter, digit or underscore into "_", and a
            // leading digit or an empty result gets a "_" prefix: "2nd copy" gives "_2nd_copy",
            // and "" gives "_".
            string identifier = Regex.Replace(name, @"\W", "_");
            return identifier.Length == 0 || char.IsDigit(identifier[0]) ? "_" + identifier : identifier;
        }
    }
}
