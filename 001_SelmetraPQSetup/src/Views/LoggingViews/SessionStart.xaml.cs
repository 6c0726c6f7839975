/*
 * Restricts typing in a time text box so its text follows the current culture's clock: 24-hour
 * "H:mm", 12-hour "h:mm AM/PM", or the ko-KR form "오전/오후 h:mm". The constructor picks the mode
 * once from the culture and sets the allowed-character pattern and the maximum length.
 * PreviewTextInput first deletes any selection and applies those two filters. It then calls one of
 * three validators, which may edit the text themselves (adding ':', ' ' or "M") and return whether
 * the typed character is blocked. PreviewKeyDown rules on Space and the ';' key, the focus
 * handlers report editing state to ViewModelTabLogging, and DatePicker_Loaded sets the date
 * watermark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Selmetra.PQSetup.ViewModels;
using System.Windows.Threading;
using System.Globalization;

namespace Selmetra.PQSetup.Views.LoggingViews
{
    /// <summary>
    /// Interaction logic for SessionStart.xaml
    /// </summary>
    public partial class SessionStart : UserControl
    {
        /// <summary>
        /// True when the culture's short time pattern contains 'H'. It decides which validator
        /// PreviewTextInput calls and whether Space can ever be typed.
        /// </summary>
        private bool _is24Hour;
        /// <summary>
        /// Pattern tested against e.Text with an unanchored IsMatch, so input passes if any of its
        /// characters is in the set.
        /// </summary>
        private string _allowedCharsForTime;
        /// <summary>
        /// Length cap: 5 fits "23:59" and 8 fits "12:59 PM". Once the text is this long, every
        /// further character is blocked.
        /// </summary>
        private int _maxCountOfCharsForTime;

        public SessionStart()
        {
            InitializeComponent();

            // The check is case-sensitive, so a pattern such as "h:mm tt" goes to the 12-hour
            // branch and "HH:mm" to the 24-hour branch.
            if (CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains("H"))
            {
                _maxCountOfCharsForTime = 5;
                _allowedCharsForTime = @"[0-9:]{1}";
                _is24Hour = true;
            }
            else
            {
                _is24Hour = false;
                _maxCountOfCharsForTime = 8;

                // Korean 12-hour times start with the 오전/오후 marker, so this set allows those
                // syllables and a space instead of the A/P/M letters.
                if(CultureInfo.CurrentCulture.Name.Equals("ko-KR"))
                {
                    _allowedCharsForTime = @"[오후전 0-9:]{1}";
                }
                else
                {
                    _allowedCharsForTime = @"[0-9 :aApPmM]{1}";
                }
            }
        }

        /// <summary>
        /// Setting e.Handled to true blocks the character. Leaving it false lets the TextBox insert
        /// the character at the caret after any edits made here.
        /// </summary>
        private void TextBoxTimePicker_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox inputedTextBox = (TextBox)sender;
            string incomingChar = e.Text;
            int textLength;

            // The selection is deleted before any checks, but a leading or trailing ' ' or ':' is
            // kept. Example: in "10:30 AM", selecting ":30 " (start 2, length 4) becomes start 3,
            // length 2, which leaves "10: AM" with the caret at 3.
            if (inputedTextBox.SelectionLength > 0)
            {
                int selIndex = inputedTextBox.SelectionStart;
                int selLength = inputedTextBox.SelectionLength;

                if (inputedTextBox.SelectedText[0].Equals(' ') || inputedTextBox.SelectedText[0].Equals(':'))
                {
                    selIndex++;
                    selLength--;
                }
                // The last character is read from the original selection, so a selection of " "
                // alone has its length reduced to zero and removes nothing.
                if (selLength > 0 && (inputedTextBox.SelectedText[inputedTextBox.SelectionLength - 1].Equals(' ') || inputedTextBox.SelectedText[inputedTextBox.SelectionLength - 1].Equals(':')))
                {
                    selLength--;
                }

                inputedTextBox.Text = inputedTextBox.Text.Remove(selIndex, selLength);
                inputedTextBox.CaretIndex = selIndex;
                inputedTextBox.SelectedText = "";
            }

            Regex regex = new Regex(_allowedCharsForTime);

            if (!regex.IsMatch(incomingChar))
            {
                e.Handled = true;
                return;
            }
            else
            {
                textLength = inputedTextBox.Text.Length;

                // The selection was already deleted above, so selecting text and typing over a
                // full box still works, while typing into a full box is refused.
                if (textLength >= _maxCountOfCharsForTime)
                {
                    e.Handled = true;
                    return;
                }

                if (!_is24Hour && CultureInfo.CurrentCulture.Name.Equals("ko-KR"))
                {
                    e.Handled = validate12HourKoreanTimeFormat(inputedTextBox, incomingChar);
                }
                else
                {
                    // формат времени 24H
                    if (_is24Hour)
                    {
                        // In 24-hour mode the colon is added automatically after two hour digits.
                        // Example: "12" plus "3" first becomes "12:" with the caret at 3, and the
                        // candidate "12:3" is then accepted.
                        if (textLength == 2 && !inputedTextBox.Text.Contains(":") && !incomingChar.Equals(":"))
                        {
                            insertDoubleDotIntoText(inputedTextBox, textLength);
                        }

                        e.Handled = validate24HourTimeFormat(inputedTextBox, incomingChar);
                    }
                    else
                    // формат времени 12H
                    {
                        e.Handled = validate12HourTimeFormat(inputedTextBox, incomingChar);
                    }
                }
            }
        }

        /// <summary>
        /// returns true if should refuse input
        /// </summary>
        private bool validate24HourTimeFormat(TextBox tb, string strIncomingChar)
        {
            // Builds the candidate text as it would be after insertion at the caret. A part that
            // fails to parse counts as 0.
            string[] parts = tb.Text.Insert(tb.CaretIndex, strIncomingChar).Split(':');
            if (parts.Length == 1)
            {
                int nFirstPart;
                int.TryParse(parts[0], out nFirstPart);
                // With no colon yet, the input is accepted while the hour stays below 24. Example:
                // "2"+"5" gives 25, which falls through to the full regex and is refused.
                if (nFirstPart < 24)
                {
                    return false;
                }
            }
            else if (parts.Length == 2)
            {
                int nFirstPart;
                int.TryParse(parts[0], out nFirstPart);
                int nSecondPart;
                int.TryParse(parts[1], out nSecondPart);
                // While the minutes have fewer than two digits, partial input is accepted. The
                // second minute digit always goes on to the full regex, so "12:5"+"9" is accepted
                // as "12:59".
                if (nFirstPart < 24 && nSecondPart < 60 && parts[1].Length < 2)
                {
                    return false;
                }
            }

            // Only a complete H:mm with an hour of 0–23 and two-digit minutes passes here. A
            // candidate with a second ':' is therefore refused.
            Regex regex = new Regex(@"^([0-9]|0[0-9]|1[0-9]|2[0-3]):[0-5][0-9]$");
            string fullStringAfter = tb.Text.Insert(tb.CaretIndex, strIncomingChar);

            if (!regex.IsMatch(fullStringAfter))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// returns true if should refuse input
        /// </summary>
        private bool validate12HourTimeFormat(TextBox tb, string strIncomingChar)
        {
            int textLength = tb.Text.Length;

            // If the text starts with a separator or an AM/PM letter (the hour-rejection branch
            // below prefixes ':'), input is accepted only at position 0, so the hour must be typed
            // in front.
            if (tb.CaretIndex > 0)
            {
                Regex regexSub = new Regex(@"[ :aApPmM]");

                if (regexSub.IsMatch(tb.Text.Substring(0, 1)))
                {
                    return true;
                }
            }

            // A single digit from 2 to 9 cannot start a two-digit hour, so the colon is added now.
            // Example: "5" plus "3" becomes "5:" and then the candidate "5:3".
            if (textLength == 1 && !tb.Text.Contains(":") && !strIncomingChar.Equals(":"))
            {
                Regex regexSub = new Regex("[2-9]");

                if (regexSub.IsMatch(tb.Text))
                {
                    insertDoubleDotIntoText(tb, textLength);
                    textLength++;
                }
            }


            // Handles two or more characters with no colon. With the caret at 0, the colon goes in
            // front (":12") and the new digit goes before it. With the caret at 2 or later, an
            // hour above 12 causes ':' to be prefixed and the character refused. Otherwise the
            // colon is placed at the caret, stepping back over a space: "11" plus "3" gives "11:"
            // and then "11:3".
            if (textLength >= 2 && !tb.Text.Contains(":") && !strIncomingChar.Equals(":"))
            {
                int caretIndex = tb.CaretIndex;

                if (caretIndex == 0)
                {
                    insertDoubleDotIntoText(tb, textLength);
                    textLength++;
                }
                else
                if (caretIndex >= 2)
                {
                    int nTmp;
                    int.TryParse(tb.Text.Substring(0, 2), out nTmp);
                    if (nTmp > 12)
                    {
                        tb.Text = ":" + tb.Text;
                        return true;
                    }

                    if (tb.Text[caretIndex - 1].Equals(' '))
                    {
                        caretIndex--;
                    }

                    tb.Text = tb.Text.Insert(caretIndex, ":");
                    textLength++;

                    tb.CaretIndex = caretIndex + 1;
                }
            }

            // Once the text is a valid h:mm and A or P is typed, the suffix is written directly.
            // Example: "9:30"+"p" becomes "9:30 PM". The typed character is then blocked because
            // it is already included.
            if (textLength == 4 || textLength == 5)
            {
                Regex regexSub = new Regex(@"^(0?[1-9]|1[0-2]):[0-5][0-9]$");

                if (regexSub.IsMatch(tb.Text))
                {
                    regexSub = new Regex(@"[aApP]");

                    if (regexSub.IsMatch(strIncomingChar))
                    {
                        tb.Text = tb.Text + " " + strIncomingChar.ToUpper() + "M";
                        tb.CaretIndex = tb.Text.Length;
                        return true;
                    }
                }
            }


            // Adds a missing space before the suffix: "9:30PM" becomes "9:30 PM" (space at
            // length−2), and a single letter gets the space at length−1. The caret is then
            // restored, because setting Text moves it.
            if (tb.Text.ToUpper().Contains("AM") || tb.Text.ToUpper().Contains("PM"))
            {
                if (!tb.Text.Contains(" "))
                {
                    int oldCaretIndex = tb.CaretIndex;
                    tb.Text = tb.Text.Insert(textLength - 2, " ");
                    textLength++;
                    tb.CaretIndex = oldCaretIndex;
                }
            }
            else
            if (tb.Text.ToUpper().Contains("A") || tb.Text.ToUpper().Contains("P") || tb.Text.ToUpper().Contains("M"))
            {
                if (!tb.Text.Contains(" "))
                {
                    int oldCaretIndex = tb.CaretIndex;
                    tb.Text = tb.Text.Insert(textLength - 1, " ");
                    textLength++;
                    tb.CaretIndex = oldCaretIndex;
                }
            }

            // Splits the candidate on ':' and ' ' into hour, minutes and suffix. The caret's
            // position against the part lengths decides which part the character falls into.
            string nextPart = tb.Text.Insert(tb.CaretIndex, strIncomingChar);
            char[] del = { ':', ' ' };

            string[] parts = nextPart.Split(del);

            if (parts.Length == 3)
            {
                // Every part is limited to two characters, so a third digit anywhere is refused.
                if (parts[0].Length > 2 || parts[1].Length > 2 || parts[2].Length > 2)
                {
                    return true;
                }
                else
                if (tb.CaretIndex == parts[0].Length && parts[0].Length > 0 && strIncomingChar.Equals(":"))
                {
                    int nTmp;
                    int.TryParse(parts[0], out nTmp);
                    if (nTmp < 13)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                if (tb.CaretIndex <= parts[0].Length)
                {
                    Regex regexSub = new Regex("[0-9]");
                    int nTmp;
                    int.TryParse(parts[0], out nTmp);
                    if (nTmp < 13 && regexSub.IsMatch(strIncomingChar))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                if (tb.CaretIndex <= parts[0].Length + 1 + parts[1].Length)
                {
                    Regex regexSub = new Regex("[0-9]");
                    int nTmp;
                    int.TryParse(parts[1], out nTmp);
                    if (nTmp < 60 && regexSub.IsMatch(strIncomingChar))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                if (tb.CaretIndex >= parts[0].Length + 1 + parts[1].Length + 1)
                {
                    Regex regexSub = new Regex("^[aApP]$");

                    if (regexSub.IsMatch(parts[2]))
                    {
                        tb.Text = tb.Text + parts[2].ToUpper() + "M";
                        tb.CaretIndex = tb.Text.Length;
                        return true;
                    }
                    else
                    {
                        regexSub = new Regex("^[aApP][mM]$");

                        if (regexSub.IsMatch(parts[2]))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            else
            if (parts.Length == 2)
            {
                if (parts[0].Length > 2 || parts[1].Length > 2)
                {
                    return true;
                }
                else
                if (tb.CaretIndex == textLength && textLength > 0 && strIncomingChar.Equals(":"))
                {
                    return false;
                }
                else
                if (tb.CaretIndex <= parts[0].Length)
                {
                    Regex regexSub = new Regex("[0-9]");
                    int nTmp;
                    int.TryParse(parts[0], out nTmp);
                    if (nTmp < 13 && regexSub.IsMatch(strIncomingChar))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                if (tb.CaretIndex <= parts[0].Length + 1 + parts[1].Length)
                {
                    Regex regexSub = new Regex("[0-9]");
                    int nTmp;
                    int.TryParse(parts[1], out nTmp);
                    if (nTmp < 60 && regexSub.IsMatch(strIncomingChar))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else
            if (parts.Length == 1)
            {
                if (parts[0].Length > 2)
                {
                    return true;
                }
                else
                if (tb.CaretIndex <= parts[0].Length)
                {
                    Regex regexSub = new Regex("[0-9]");
                    int nTmp;
                    int.TryParse(parts[0], out nTmp);
                    if (nTmp < 13 && regexSub.IsMatch(strIncomingChar))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            // Reached only when no branch above returned, for example when the candidate splits
            // into four or more parts. Only a complete "h:mm AM/PM" passes.
            Regex regex = new Regex(@"^(0?[1-9]|1[0-2]):[0-5][0-9] [aApP][mM]$");

            if (regex.IsMatch(nextPart))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// returns true if should refuse input
        /// </summary>
        private bool validate12HourKoreanTimeFormat(TextBox tb, string strIncomingChar)
        {
            int textLength = tb.Text.Length;
            // For the first characters, any prefix of the marker ("오", "오전", "오후", optionally with
            // a trailing space) is accepted. Anything else falls through to the checks below.
            if (textLength < 3)
            {
                // проверка на первый временной отсчет
                Regex regexSub = new Regex("^(오|오전 ?|오후 ?)$");
                if (regexSub.IsMatch(tb.Text+strIncomingChar))
                {
                    return false;
                }
            }

            // At four characters without a colon (for example "오후 3"), an hour digit from 2 to 9
            // gets the colon added, giving "오후 3:". At five characters (for example "오후 11") the
            // colon is always added. In both cases the typed character is then accepted with no
            // further check.
            if (textLength == 4 && !tb.Text.Contains(":") && !strIncomingChar.Equals(":"))
            {
                Regex regexSub = new Regex("[2-9]");
                if (regexSub.IsMatch(tb.Text))
                {
                    insertDoubleDotIntoText(tb, textLength);
                    return false;
                }
            } 
            else
            if (textLength == 5 && !tb.Text.Contains(":") && !strIncomingChar.Equals(":"))
            {
                insertDoubleDotIntoText(tb, textLength);
                return false;
            }

            // Splits on ':' and ' ' into marker, hour and minutes.
            string nextPart = tb.Text.Insert(tb.CaretIndex, strIncomingChar);

            char[] del = { ':', ' ' };

            string[] nextParts = nextPart.Split(del);

            // When the caret is within the first three characters, the marker part must still be
            // one of the accepted marker forms.
            if(nextParts.Length==3 && (nextParts[0].Length > 0 && tb.CaretIndex < 3)) 
            {
                Regex regexSub = new Regex("^(오|오전 ?|오후 ?)$");
                if (!regexSub.IsMatch(nextParts[0]))
                {
                    return true;
                }
            }

            // With two parts, the second part is accepted while it is all digits and below 13. An
            // empty part counts as 0 and also passes.
            if (nextParts.Length == 2)
            {
                int nMinutes;
                int.TryParse(nextParts[1], out nMinutes);

                if(nMinutes<13 && nextParts[1].All(char.IsDigit))
                {
                    return false;
                }
            }

            // With three parts, the input is accepted when both numbers are all digits, the hour
            // is below 13, and the minutes are below 60 and at most two characters. Example: "오후
            // 3:4"+"5" is accepted.
            if(nextParts.Length==3 && nextParts[2].Length <= 2) 
            {
                int nHours;
                int.TryParse(nextParts[1], out nHours);
                int nMinutes;
                int.TryParse(nextParts[2], out nMinutes);

                if (nHours < 13 && nMinutes < 60 && nextParts[1].All(char.IsDigit) && nextParts[2].All(char.IsDigit))
                {
                    return false;
                }
            }

            // Fallback: only a complete "오전/오후 h:mm" candidate is accepted.
            Regex regex = new Regex(@"^오[전후] (0?[1-9]|1[0-2]):[0-5][0-9]$");
            if(!regex.IsMatch(nextPart))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// insert dot while time string entering
        /// </summary>
        /// <param name="tb">time input text box</param>
        /// <param name="textLength">length of text</param>
        private void insertDoubleDotIntoText(TextBox tb, int textLength)
        {
            // Setting Text resets the caret, so it is restored afterwards. With the caret at the
            // end, it moves past the new colon ("12" becomes "12:" with the caret at 3). Otherwise
            // it stays put, so the next character lands before the colon (caret 0 gives ":12" with
            // the caret at 0).
            int oldCaretIndex = tb.CaretIndex;

            tb.Text = tb.Text.Insert(oldCaretIndex, ":");

            if (oldCaretIndex < textLength)
            {
                tb.CaretIndex = oldCaretIndex;
            }
            else
            {
                tb.CaretIndex = textLength + 1;
            }
        }

        private void TextBoxTimePicker_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space is decided here. It is always blocked in 24-hour mode. In 12-hour mode it is
            // blocked once the text already contains a space. Returning without setting Handled
            // lets the TextBox insert it.
            if (e.Key == Key.Space)
            {
                if (_is24Hour)
                {
                    e.Handled = true;
                }
                else
                {
                    TextBox inputedTextBox = (TextBox)sender;
                    // проверяем что текст полностью введен
                    if (inputedTextBox.Text.Contains(" "))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        // ko-KR accepts a space only right after a bare "오전" or "오후".
                        if (CultureInfo.CurrentCulture.Name.Equals("ko-KR"))
                        {
                            Regex regexSub = new Regex("^오[후전]$");
                            if (regexSub.IsMatch(inputedTextBox.Text))
                            {
                                return;
                            }
                            else
                            {
                                e.Handled = true;
                            }
                        }
                        else
                        {
                            // Other 12-hour cultures accept a space only after a full "h:mm" with
                            // two-digit minutes below 60. Example: "9:30" allows it, but "9:3"
                            // does not.
                            string[] parts = inputedTextBox.Text.Split(':');
                            int nMinutes;

                            if (parts.Length == 2 && parts[1].Length == 2 && int.TryParse(parts[1], out nMinutes) && nMinutes < 60)
                                return;
                            else
                                e.Handled = true;
                        }
                    }
                }
                return;
            }

            // Blocks the ';' key, which gives ':' with Shift on US layouts, when a colon is
            // already present, so the text never has two.
            if (e.Key == Key.OemSemicolon && ((TextBox)sender).Text.Contains(":"))
            {
                e.Handled = true;
            }
        }
         

        /// <summary>
        /// Tells the ViewModelTabLogging DataContext that editing has started. It also selects all
        /// the text, so typing replaces the whole time instead of being blocked by the length cap.
        /// </summary>
        private void TextBoxTimePicker_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (DataContext != null)
                (this.DataContext as ViewModelTabLogging).IsEditing(true);
            (sender as TextBox).SelectAll();
        }

        /// <summary>
        /// Pairs with the focus handler above to end the editing state on the view model.
        /// </summary>
        private void StartTime_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (DataContext != null)
                (this.DataContext as ViewModelTabLogging).IsEditing(false);
        }

        /// <summary>
        /// Replaces the DatePicker's watermark with the culture's short date pattern. It does this
        /// by finding the inner DatePickerTextBox and its template part "PART_Watermark". If any of
        /// these is not found, the watermark is left as it is.
        /// </summary>
        private void DatePicker_Loaded(object sender, RoutedEventArgs e)
        {
            DatePicker dp = sender as DatePicker;
            if (dp != null)
            {
                DatePickerTextBox dptb = FindVisualChild<DatePickerTextBox>(dp);
                if (dptb != null)
                {
                    var watermark = dptb.Template.FindName("PART_Watermark", dptb) as ContentControl;
                    if (watermark != null)
                    {
                        watermark.Content = " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " ";
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that checks each child before going into it and returns the first
        /// match in child order. It returns null when nothing matches or the input is null.
        /// </summary>
        T FindVisualChild<T>(DependencyObject depencencyObject) where T : DependencyObject
        {
            if (depencencyObject != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depencencyObject); i++)
                {
                    var child = VisualTreeHelper.GetChild(depencencyObject, i);
                    var result = (child as T) ?? FindVisualChild<T>(child);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }
    }
}
