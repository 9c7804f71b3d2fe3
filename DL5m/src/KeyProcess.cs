using System;
using System.Windows.Forms;

namespace DL5m
{
  public class KeyProcess
  {
    public void RemoveReturnKey(KeyPressEventArgs e)
    {
      if (e.KeyChar == '\r')
      {
        e.Handled = true;
      }
    }

    public void NumericAndBackKeysOnly(string text, KeyPressEventArgs e)
    {
      if (e.KeyChar == '.')
      {
        // Make sure that a decimal point (a period) doesn't already exists.
        // If it does, prevent the user from entering another one.
        if (text.IndexOf(".") > -1)
        {
          e.Handled = true;
          return;
        }

        // Check whether the numbers in a system have a point or a comma as the decimal marker
        try
        {
          e.Handled = System.Convert.ToDouble("5.4") != 5.4;   // 54 where it is the group separator
        }
        catch (Exception)
        {
          e.Handled = true;
        }
      }
      else if (e.KeyChar == ',')
      {
        // Make sure that a decimal point (a comma) doesn't already exists.
        // If it does, prevent the user from entering another one.
        if (text.IndexOf(",") > -1)
        {
          e.Handled = true;
          return;
        }

        // Check whether the numbers in a system have a point or a comma as the decimal marker
        try
        {
          e.Handled = System.Convert.ToDouble("5,4") != 5.4;   // 54 where it is the group separator
        }
        catch (Exception)
        {
          e.Handled = true;
        }
      }
      else
      {
        // Make sure that only number or control keys (such as the
        // BACKSPACE key) can be entered.
        e.Handled = !(char.IsDigit(e.KeyChar) | e.KeyChar == (char)8);
      }
    }

    public void DigitKeysOnly(KeyPressEventArgs e)
    {
      // Make sure that only number or control keys (such as the
      // BACKSPACE key) can be entered.
      e.Handled = !(char.IsDigit(e.KeyChar) | e.KeyChar == (char)8);
    }
  }
}
