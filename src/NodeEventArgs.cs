using System;

/// <summary>Provides data for node events.</summary>
internal sealed class NodeEventArgs : System.EventArgs
{
  /// <summary>
  /// Both fields are readonly and assigned once, so every handler sees the same node and metadata;
  /// null arguments are not rejected.
  /// </summary>
  private readonly StringPair _node;
  private readonly DocumentMetadata _kind;

  /// <summary>Initializes a new instance of the NodeEventArgs class.</summary>
  ///
  /// <param name="node">The associated node.</param>
  /// <param name="kind">The metadata of the node.</param>
  public NodeEventArgs(StringPair node, DocumentMetadata kind)
  {
    _node = node;
    _kind = kind;
  }

  /// <summary>Gets the associated node.</summary>
  public StringPair GetNode() { return _node; }

  /// <summary>Gets the metadata of the node.</summary>
  public DocumentMetadata GetKind() { return _kind; }
}
