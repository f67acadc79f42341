/*
 * Immutable holder for a program's identifier, display name and purchase link, set once through
 * the internal constructor.
 */
using System;

namespace CreateInstaller.Common
{
    public class ProgramInfo
    {
        internal readonly string Id;
        internal readonly string Name;

        internal readonly Uri PurchaseUrl;

        internal ProgramInfo(string id, string name, Uri purchaseUrl)
        {
            this.Id = id;
            this.Name = name;
            this.PurchaseUrl = purchaseUrl;
        }
    }
}
