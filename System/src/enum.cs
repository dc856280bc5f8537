/*
 * Declares two enums. Base64FormattingOptions is a [Flags] set whose one nonzero option is
 * InsertLineBreaks, and DateTimeKind names whether a time is unspecified, UTC or local.
 */
using System;

namespace System
{
  [Flags]
  public enum Base64FormattingOptions
  {
    None = 0, 
    InsertLineBreaks = 1
  }

  [Serializable]
  public enum DateTimeKind
  {
    Unspecified = 0,
    Utc = 1,
    Local = 2
  }
}
