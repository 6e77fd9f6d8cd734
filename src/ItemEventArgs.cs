/*
 * Event data that holds an anchor placement and a content item, both write-only, plus a read-only
 * Cancelled flag.
 */
using System;
using System.Runtime.CompilerServices;

public sealed class ItemEventArgs
  : EventArgs
{
  private Placement anchor;
  private ContentItem item;
  private bool cancelled;

  public Placement Anchor
  {
    set
    {
      this.anchor = value;
    }
  }

  public ContentItem Item5
  {
    set
    {
      this.item = value;
    }
  }

  public bool Cancelled => this.cancelled;
}
