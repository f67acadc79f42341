/*
 * Holds one installed product's identity, file name, version and target list. The constructor
 * rewrites the category and each target so that a first comma-separated field of "Galtarix
 * Express" becomes "Express".
 */
namespace CreateInstaller.Common
{
    public class ProductInfo
    {
        #region Variables

        internal readonly string Id;
        internal readonly string Name;
        internal readonly string StringId;
        internal readonly string Category;
        internal readonly string FileName;
        internal readonly string Version;
        internal readonly string[] Targets;


        #endregion


        #region Constructor(s)

        internal ProductInfo(string id, string name, string stringId, string category, string fileName, string version, string[] targets)
        {
            Id = id;
            Name = name;
            StringId = stringId;
            // Category and targets are normalized so that "Galtarix Express" in the first field reads
            // as "Express".
            Category = NormalizedCategory(category);
            FileName = fileName;
            Version = version;
            Targets = NormalizedTargets(targets);
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null category throws NullReferenceException at Split. The match is exact and
        /// case-sensitive, so "galtarix express" is left unchanged.
        /// </summary>
        internal static string NormalizedCategory(string category)
        {
            // Only the first comma-separated field is replaced, for example "Galtarix
            // Express,Applications" becomes "Express,Applications".
            var arr = category.Split(',');
            if (arr[0] == "Galtarix Express")
            {
                arr[0] = "Express";
            }

            return string.Join(",", arr);
        }


        /// <summary>
        /// Rewrites the passed array in place and returns that same array, so the caller's array
        /// changes too. For example, {"Galtarix Express,Applications", "Other"} becomes
        /// {"Express,Applications", "Other"}. A null element throws NullReferenceException.
        /// </summary>
        internal static string[] NormalizedTargets(string[] targets)
        {
            for (int n = 0; n < targets.Length; n++)
            {
                var arr = targets[n].Split(',');
                if (arr[0] == "Galtarix Express")
                {
                    arr[0] = "Express";
                }
                targets[n] = string.Join(",", arr);
            }

            return targets;
        }
        #endregion
    }
}
