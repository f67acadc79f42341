using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit;

namespace Galtarix.Eclipse.DataContract
{
    /// <summary>
    /// What a search for the next batch to work on asks for.
    /// </summary>
    [Serializable]
    public class FindNextBatchOptions
    {
        public string JobName { get; set; }

        public bool AllUsers { get; set; }

        public List<BatchHeaderState> States { get; set; }

        public bool Lock { get; set; }

        public EclipseLicenseLevel LicenseLevel { get; set; }
    }
}
