/*
 * Describes where something is placed: a bounds rectangle and a content alignment that defaults to
 * TopLeft. The point constructors give zero-size bounds at that location, so only the position
 * carries meaning.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

public sealed class Placement
{
  public Rectangle Bounds;
  public ContentAlignment Alignment = ContentAlignment.TopLeft;

  public Placement(Point location) => this.Bounds = new Rectangle(location, Size.Empty);

  public Placement(Point location, ContentAlignment alignment)
  {
    this.Bounds = new Rectangle(location, Size.Empty);
    this.Alignment = alignment;
  }

  public Placement(Rectangle bounds) => this.Bounds = bounds;

  public Placement(Rectangle bounds, ContentAlignment alignment)
  {
    this.Bounds = bounds;
    this.Alignment = alignment;
  }
}
