// Stand-in for the DevExpress layout control, which no registry reachable here serves: only the
// types and members that the Settings window uses, written from that window's code. It places each
// item's control inside the item's bounds within its group, draws the caption of each group with
// borders, and a group hidden with LayoutVisibility.Never hides its controls and gives up its rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.Utils
{
  public enum DefaultBoolean { Default, True, False }
}

namespace DevExpress.XtraLayout.Utils
{
  public enum LayoutVisibility { Always, Never }
}

namespace DevExpress.XtraLayout
{
  public class BaseLayoutItem : Component, ISupportInitialize
  {
    public string Name { get; set; }
    public string Text { get; set; }
    public Point Location { get; set; }
    public Size Size { get; set; }
    public Size TextSize { get; set; }
    public bool TextVisible { get; set; } = true;
    public bool AllowHotTrack { get; set; } = true;
    public LayoutVisibility Visibility { get; set; }

    public void BeginInit() { }
    public void EndInit() { }
  }

  public class LayoutControlItem : BaseLayoutItem
  {
    public Control Control { get; set; }

    /// <summary>
    /// Raised by a click on the item's bounds outside its control.
    /// </summary>
    public event EventHandler Click;

    internal void OnClick()
    {
      Click?.Invoke(this, EventArgs.Empty);
    }
  }

  public class EmptySpaceItem : BaseLayoutItem
  {
  }

  public class LayoutControlGroup : BaseLayoutItem
  {
    public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
    public bool GroupBordersVisible { get; set; } = true;
    public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
  }

  public class LayoutControl : Control, ISupportInitialize
  {
    // Offsets of a group's items from its corner: a borderless indented group, and a group with
    // borders (left, and top below the caption).
    const int Indent = 10;
    const int BorderLeft = 12;
    const int CaptionHeight = 30;

    readonly List<KeyValuePair<BaseLayoutItem, Rectangle>> _placed = new List<KeyValuePair<BaseLayoutItem, Rectangle>>();
    // The form's automatic scaling for its font; items keep their designed bounds.
    SizeF _scale = new SizeF(1, 1);

    public LayoutControlGroup Root { get; set; }

    public void BeginInit() { }

    public void EndInit()
    {
      PerformLayout();
    }

    // Laid out again once shown: the form may hide a group after EndInit.
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      PerformLayout();
    }

    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
      _scale = new SizeF(_scale.Width * factor.Width, _scale.Height * factor.Height);
      base.ScaleControl(factor, specified);
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
      base.OnLayout(levent);
      _placed.Clear();
      if (Root != null)
        Arrange(Root, new Rectangle(Root.Location, Root.Size), true);
      Invalidate();
    }

    /// <summary>
    /// Places the item at bounds, given in designed units within this control.
    /// </summary>
    void Arrange(BaseLayoutItem item, Rectangle bounds, bool visible)
    {
      visible = visible && item.Visibility != LayoutVisibility.Never;
      Rectangle scaled = Rectangle.Round(new RectangleF(bounds.X * _scale.Width, bounds.Y * _scale.Height, bounds.Width * _scale.Width, bounds.Height * _scale.Height));
      if (visible)
        _placed.Add(new KeyValuePair<BaseLayoutItem, Rectangle>(item, scaled));

      Control control = (item as LayoutControlItem)?.Control;
      if (control != null)
      {
        control.Bounds = Rectangle.Inflate(scaled, -1, -1);
        control.Visible = visible;
      }

      LayoutControlGroup group = item as LayoutControlGroup;
      if (group == null)
        return;
      Point content = bounds.Location;
      if (group.GroupBordersVisible)
        content.Offset(BorderLeft, group.TextVisible ? CaptionHeight : BorderLeft);
      else if (group.EnableIndentsWithoutBorders == DefaultBoolean.True)
        content.Offset(Indent, Indent);

      foreach (BaseLayoutItem child in group.Items)
      {
        // Rows of hidden items above this one are given up, so it moves up by their height.
        int hiddenAbove = group.Items
          .Where(other => other.Visibility == LayoutVisibility.Never && other.Location.Y + other.Size.Height <= child.Location.Y)
          .Select(other => new { other.Location.Y, other.Size.Height }).Distinct().Sum(row => row.Height);
        Rectangle childBounds = new Rectangle(content.X + child.Location.X, content.Y + child.Location.Y - hiddenAbove, child.Size.Width, child.Size.Height);
        Arrange(child, childBounds, visible);
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      foreach (var placed in _placed)
      {
        LayoutControlGroup group = placed.Key as LayoutControlGroup;
        if (group == null || !group.GroupBordersVisible)
          continue;
        Rectangle frame = Rectangle.Inflate(placed.Value, -2, -2);
        e.Graphics.DrawRectangle(SystemPens.ControlDark, frame);
        if (group.TextVisible)
          TextRenderer.DrawText(e.Graphics, group.Text, Font, new Point(frame.X + 6, frame.Y + 6), ForeColor);
      }
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);
      foreach (var placed in _placed)
      {
        if (placed.Key is LayoutControlItem && placed.Value.Contains(e.Location))
          ((LayoutControlItem)placed.Key).OnClick();
      }
    }
  }
}
