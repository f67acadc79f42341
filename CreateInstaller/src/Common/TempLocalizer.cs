/*
 * Localizer that replaces message-box button captions with caller-given labels, adding a space on
 * each side; every other string falls back to the base localizer. The message-box helper makes it
 * active for a single call and then restores the previous localizer.
 */
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors.Controls;

namespace CreateInstaller.Common
{
    public sealed class TempLocalizer : Localizer
    {
        private readonly string[] m_Labels;

        public TempLocalizer(string[] labels)
        {
            this.m_Labels = labels;
        }

        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.MessageBoxOkButton:
                    return " " + m_Labels[0] + " ";
                case StringId.MessageBoxYesButton:
                    return " " + m_Labels[0] + " ";
                case StringId.MessageBoxNoButton:
                    return " " + m_Labels[1] + " ";
                case StringId.MessageBoxCancelButton:
                    // Cancel takes the last label, so it is the second label when two are given
                    // and the third when three are given, while OK and Yes share the first.
                    return " " + m_Labels[m_Labels.Length-1] + " ";
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
