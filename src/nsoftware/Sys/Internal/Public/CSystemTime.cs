/*
 * Sets the computer's clock from one DateTime through the Visual Basic DateAndTime properties:
 * time of day first, then date.
 */
namespace nsoftware.Sys.Internal.Public {

  using System;
  using System.ComponentModel;

  using Microsoft.VisualBasic;

  [EditorBrowsable(EditorBrowsableState.Never)]
  internal sealed class CSystemTime {
    public static void SetSystemTime(DateTime local) {
      DateAndTime.TimeOfDay = local;
      DateAndTime.Today = local;
    }
  }

}
