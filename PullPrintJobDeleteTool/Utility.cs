/*
 * Reads the operating system name through WMI and provides an H:mm time picker. The picker sets
 * its format and culture when initialized, then on Loaded disables the IME on its inner TextBox
 * and hooks selection changes. Each text change is checked against partial-time patterns. An edit
 * that makes valid text invalid is reverted, and the caret is repositioned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Core;
using Xceed.Wpf.Toolkit.Primitives;
using System.Windows.Input;

namespace PullPrintJobDeleteTool
{
    /// <summary>
    /// ユーティリティ
    /// </summary>
    public class Utility
    {
        public static string getSystemName()
        {
            string os_name = "";

            // The last Name found across all instances wins.
            using (var osClass = new ManagementClass("Win32_OperatingSystem"))
            {
                var osInstances = osClass.GetInstances();
                foreach (ManagementObject osInfo in osInstances)
                {
                    foreach (PropertyData p in osInfo.Properties)
                    {
                        if (p.Name == "Name")
                            os_name = p.Value.ToString();
                    }
                }

            }

            // If no instance is found or the name is empty, the result is null rather than an
            // empty string.
            if(string.IsNullOrEmpty(os_name))
            {
                return null;
            }
            else
            {
                // Keeps only the text before the first '|', e.g. "A|B|C" gives "A".
                return os_name.Split('|')[0];
            }
        }
    }

    /// <summary>
    /// 時刻入力コントロールを拡張(IME off)
    /// </summary>
    public  class TimePickerEx : TimePicker
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Custom "H:mm" with en-US culture makes display and parsing independent of the user's
            // locale, e.g. 9:05 or 23:59.
            this.FormatString = "H:mm";
            this.CultureInfo = new System.Globalization.CultureInfo("en-US");
            this.Format = Xceed.Wpf.Toolkit.DateTimeFormat.Custom;

            // TextBox setup waits for Loaded because the template part may still be null here.
            this.Loaded += new RoutedEventHandler(TimePickerEx_Loaded);
        }

        /// <summary>
        /// イベント後に処理を反映するよう修正
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimePickerEx_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.TextBox != null)
            {
                System.Windows.Input.InputMethod.SetIsInputMethodEnabled(this.TextBox, false);
                this.TextBox.SelectionChanged += new RoutedEventHandler(TextBox_SelectionChanged);
            }
        }

        /// <summary>
        /// 区切り文字ならカーソルを移動
        /// </summary>
        private void TextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (this.TextBox.SelectedText != ":") return;

            // Setting the caret clears the selection, which steps over a selected separator: in
            // "9:30", selecting index 1 moves the caret to 2.
            this.TextBox.CaretIndex++;
        }

        /// <summary>
        /// Enterキーで処理を反映するよう修正
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Return bypasses the base handling; other keys pass through.
            if (e.Key == System.Windows.Input.Key.Return) return;

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// 入力バリデート
        /// </summary>
        protected override void OnTextChanged(string previousValue, string currentValue)
        {
            if (this.TextBox == null)
            {
                base.OnTextChanged(previousValue, currentValue);
                return;
            }

            //入力文字が有効な文字のみ反映
            if (this.IsOKDateTimePattern(currentValue))
            {
                base.OnTextChanged(previousValue, currentValue);
                return;
            }

            // If the previous text was already invalid, the change is accepted, since reverting
            // would restore bad text.
            if (!this.IsOKDateTimePattern(previousValue))
            {
                base.OnTextChanged(previousValue, currentValue);
                return;
            }
            int caretIndex = this.TextBox.CaretIndex;
            this.TextBox.Text = previousValue;
            // The caret is shifted back by the length added, e.g. "9:3" to "9:3x" with caret 4
            // gives 3, clamped at 0.
            int index = caretIndex - (currentValue.Length - previousValue.Length);
            this.TextBox.CaretIndex = 0 < index ? index : 0;

            //区切り文字が2つならカレントを区切り文字の位置に移動
            if (currentValue.Count(p => p == ':') == 2)
            {
                if (previousValue.Count(p => p == ':') == 1)
                {
                    this.PerformKeyboardSelection(previousValue.IndexOf(":"));
                }
            }
        }

        /// <summary>
        /// 時刻入力が有効かどうか検証
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsOKDateTimePattern(string value)
        {
            // Empty text is accepted so the field can be cleared.
            if (string.IsNullOrEmpty(value)) return true;

            // Anchored partial times: hour:minute, hour with colon, colon alone, colon with
            // minute, or a lone number up to 59; "24:00" fails.
            List<string> pList = new string[]{@"([0-9]|1[0-9]|2[0-3]):([0-9]|[0-5][0-9])",
                                              @"([0-9]|1[0-9]|2[0-3]):",
                                              @":",
                                              @":([0-9]|[0-5][0-9])",
                                              @"([0-9]|[0-5][0-9])"}.Select(p => @"^" + p + "$").ToList<string>();
            return pList.Any(p => System.Text.RegularExpressions.Regex.IsMatch(value, p));
        }
    }
}
