/*
 * Builds a context menu of evaluator options in two parallel forms: a bar-manager popup whose
 * buttons raise menuClick, and a "Modify" submenu whose items raise menuClickRightClick. Each
 * option's Menu array is a path of submenu captions, and consecutive options that share a prefix
 * of that path land in the same submenus. Evaluate, Normalize and Localize pass straight to the
 * Evaluator. With the Evaluator unset, all four members return null or empty results.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using CreateInstaller.Common;

namespace CreateInstaller.Controls {
  public class EvaluateMenu : Component {
    /// <summary>
    /// Created in InitializeComponent and disposed together with this component.
    /// </summary>
    private IContainer components;

    public EvaluateMenu() {
      InitializeComponent();
    }

    public EvaluateMenu(IContainer container) {
      // Registering with the container makes the container dispose this component along with
      // itself.
      container.Add(this);

      InitializeComponent();
    }

    /// <summary>
    /// Set by the owner; every member below checks it for null before use.
    /// </summary>
    internal EvaluateText Evaluator { get; set; }

    public PopupMenu CreatePopupMenu(BarManager barManager,
                                     ItemClickEventHandler menuClick,
                                     System.EventHandler menuClickRightClick,
                                     out DXSubMenuItem popupMenuRightClick,
                                     EvaluateText.Syntax syntax,
                                     List<string[]> fieldNames) {
      // Without a bar manager or evaluator nothing is built: the out submenu is set to null and
      // the caller gets a null menu.
      if (null == barManager || null == Evaluator) {
        popupMenuRightClick = null;
        return null;
      }
      // Turns on super tips so the Hint text set on buttons below is shown inside the menu.
      barManager.ShowScreenTipsInMenus = true;
      barManager.ToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      Evaluator.m_Syntax = syntax;

      PopupMenu popupMenu = new PopupMenu(barManager);
      // Holds the current submenu at each depth of the path, reused while following options keep
      // the same caption at that depth; menu paths can be at most seven deep.
      BarSubItem[] items = new BarSubItem[7];
      popupMenuRightClick = new DXSubMenuItem("Modify") {BeginGroup = true};
      DXSubMenuItem[] itemsRightClick = new DXSubMenuItem[7];
      // Set by a separator and used by the next submenu or button created, which then starts a new
      // group; cleared right after.
      bool beginGroup = false;

      foreach (EvaluateOption evaluateOption in Evaluator.Options()) {
        if (evaluateOption.Separator) {
          beginGroup = true;
        }
        else if (!string.IsNullOrEmpty(evaluateOption.Text)) {
          var text = evaluateOption.Text;
          for (var menuPos = 0; menuPos < evaluateOption.Menu.Length; menuPos++) {
            // Example: after an option with Menu {"A","B"}, one with {"A","C"} reuses A at depth 0
            // but finds caption C differs at depth 1, so a new C submenu is added under A and the
            // deeper slots are cleared.
            if (null == items[menuPos] || items[menuPos].Caption != evaluateOption.Menu[menuPos]) {
              items[menuPos] = new BarSubItem(barManager, evaluateOption.Menu[menuPos]);
              itemsRightClick[menuPos] = new DXSubMenuItem(evaluateOption.Menu[menuPos]);
              // Top-level submenus attach to the menu roots; deeper ones attach to the submenu one
              // level up.
              if (0 == menuPos) {
                popupMenu.ItemLinks.Add(items[menuPos], beginGroup);
                itemsRightClick[menuPos].BeginGroup = beginGroup;
                popupMenuRightClick.Items.Add(itemsRightClick[menuPos]);
              }
              else {
                items[menuPos - 1].ItemLinks.Add(items[menuPos], beginGroup);
                itemsRightClick[menuPos - 1].BeginGroup = beginGroup;
                itemsRightClick[menuPos - 1].Items.Add(itemsRightClick[menuPos]);
              }
              beginGroup = false;
              // Clearing the deeper levels forces fresh submenus there, even if a later caption
              // matches one under the old parent.
              for (var subItemPos = menuPos + 1; subItemPos < items.Length; subItemPos++) {
                items[subItemPos] = null;
                itemsRightClick[subItemPos] = null;
              }
            }
          }

          var option = new BarButtonItem(barManager, text) {Tag = evaluateOption};
          if (!string.IsNullOrWhiteSpace(evaluateOption.ToolTip)) {
            // Tooltips hold literal backslash escapes; backslash-r backslash-n is replaced first
            // so the pair becomes one line break instead of two, then lone backslash-r or
            // backslash-n each become CRLF.
            option.Hint = evaluateOption.ToolTip.Replace("\\r\\n", "\r\n").Replace("\\r", "\r\n").Replace("\\n", "\r\n");
          }
          option.ItemClick += menuClick;
          // An empty Menu path puts the button at the top level; otherwise it goes under the
          // deepest submenu of its path.
          if (0 == evaluateOption.Menu.Length) {
            popupMenu.ItemLinks.Add(option, beginGroup);
          }
          else {
            items[evaluateOption.Menu.Length - 1].ItemLinks.Add(option, beginGroup);
          }

          // The right-click copy carries the same option in Tag, so either handler can tell which
          // option was chosen.
          var optionRightClick = new DXMenuItem(text, menuClickRightClick) {Tag = evaluateOption, BeginGroup = beginGroup};
          if (0 == evaluateOption.Menu.Length) {
            popupMenuRightClick.Items.Add(optionRightClick);
          }
          else {
            itemsRightClick[evaluateOption.Menu.Length - 1].Items.Add(optionRightClick);
          }
          beginGroup = false;
        }
      }
      return popupMenu;
    }

    internal string Evaluate(string value) {
      // Returns an empty string when no evaluator is set.
      return null == Evaluator ? string.Empty : Evaluator.Evaluate(value);
    }

    internal string[] Normalize(string localized) {
      // Returns an empty array when no evaluator is set.
      return null == Evaluator ? new string[0] : Evaluator.Normalize(localized);
    }

    internal string Localize(IEnumerable<string> normalized) {
      // Returns an empty string for a missing evaluator or null input.
      return null == Evaluator || null == normalized ? string.Empty : Evaluator.Localize(normalized);
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }
  }
}
