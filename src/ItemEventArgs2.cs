using System;

/// <summary>Provides data for events concerning an image item.</summary>
internal sealed class ItemEventArgs2 : System.EventArgs
{
  /// <summary>
  /// The field is not readonly, so a handler may replace the item through SetItem, and whoever
  /// raised the event can read the new one with GetItem.
  /// </summary>
  private IImageFrame _item;

  /// <summary>Initializes a new instance of the ItemEventArgs2 class.</summary>
  ///
  /// <param name="item">The associated image item.</param>
  public ItemEventArgs2(IImageFrame item)
  {
    _item = item;
  }

  /// <summary>Gets the associated image item.</summary>
  public IImageFrame GetItem()
  {
    return _item;
  }

  /// <summary>Sets the associated image item.</summary>
  ///
  /// <param name="item">The new image item.</param>
  public void SetItem(IImageFrame item)
  {
    _item = item;
  }
}
