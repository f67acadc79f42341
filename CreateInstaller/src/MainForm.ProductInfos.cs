/*
 * Answers a product-info query with one fixed entry built from the assembly's GUID, program name
 * and version, and frees the form's components on disposal.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using CB_ProductInfo;

#pragma warning disable 1591

namespace CreateInstaller
{
    public partial class MainForm : XtraForm, ICbProductInfo
    {
        #region variables

        public IDictionary<string, string[]> ProductInfos(IDictionary<string, string[]> parameters)
        {
            IDictionary<string, string[]> res = new Dictionary<string, string[]>();

            // Entry "CB.Id" holds "0", the assembly GUID, the program name twice, the version, a
            // category and an empty field; parameters is never read.
            res.Add("CB.Id", new[] { "0", Assembly.GetAssembly(GetType()).GetCustomAttribute<GuidAttribute>().Value, ProgramInfo.Name, ProgramInfo.Name, Assembly.GetAssembly(GetType()).GetName().Version.ToString(), "Windows,Applications", "" });

            return res;
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Components are freed only on explicit disposal, not when disposing is false.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
