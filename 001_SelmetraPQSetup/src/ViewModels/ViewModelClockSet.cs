/*
 * Backs a clock-setting dialog that edits the hour and minute of a DateTime and switches between
 * an hours canvas and a minutes canvas. A single flag, _isVisibleHoursCanvas, drives both canvas
 * visibilities and both highlight colors. Exactly one canvas is visible at a time, and its text is
 * drawn red while the other is black. Hours and Minutes rebuild _selectedTime directly from text
 * input. OK and Cancel only set DialogResult, so the caller reads the result and SelectedTime.
 */
using Selmetra.PQSetup.Commands;

namespace Selmetra.PQSetup.ViewModels;
using Selmetra.PQSetup.Helpers;
using System;
using System.Windows;
using System.Windows.Media;

internal class ViewModelClockSet : ExtendedINotifyPropertyChanged
{
    private bool? _dialogResult;
    private bool _moveFocusOnEnterKey;

    private DateTime _selectedTime;

    private Brush _hoursColor;
    private Brush _minutesColor;

    private bool _isVisibleHoursCanvas;

    public ViewModelClockSet ViewModelClockSetDataContext { get; set; }

    public RelayCommand ButtonCmd_OK { get; set; }
    public RelayCommand ButtonCmd_Cancel { get; set; }


    public ViewModelClockSet(DateTime time)
    {
        ButtonCmd_OK = new RelayCommand(buttonOK);
        ButtonCmd_Cancel = new RelayCommand(ButtonCancel);

        ViewModelClockSetDataContext = this;

        MoveFocusOnEnterKey = true;

        // The flag starts false, so this toggle makes the hours canvas visible and red when the
        // dialog opens.
        ChangeCanvasVisibility = true;

        SelectedTime = time;
    }

    public bool MoveFocusOnEnterKey
    {
        get { return _moveFocusOnEnterKey; }
        set
        {
            SetProperty(() => (_moveFocusOnEnterKey == value), () =>
            {
                _moveFocusOnEnterKey = value;
            }, "MoveFocusOnEnterKey");
        }
    }

    public bool? DialogResult
    {
        get { return _dialogResult; }
        set
        {
            SetProperty(() => _dialogResult == value, () =>
            {
                _dialogResult = value;
            }, "DialogResult");
        }
    }

    /// <summary>
    /// HoursColor and MinutesColor are computed from the flag on every read, so raising their
    /// change notifications is enough to recolor the view.
    /// </summary>
    public Brush HoursColor
    {
        get
        {
            if (_isVisibleHoursCanvas)
            {
                return Brushes.Red;
            }

            return Brushes.Black;
        }
    }

    public Brush MinutesColor
    {
        get
        {
            if (_isVisibleHoursCanvas)
            {
                return Brushes.Black;
            }

            return Brushes.Red;
        }
    }

    /// <summary>
    /// A write-only trigger: true flips the visible canvas and raises all four dependent
    /// notifications, while false does nothing.
    /// </summary>
    public bool ChangeCanvasVisibility
    {
        set
        {
            if (value)
            {
                _isVisibleHoursCanvas = !_isVisibleHoursCanvas;

                changeHoursAndMinutesTextBlockColor();

                updateProperties();
            }

        }
    }

    public Visibility HoursCanvas_Visibility
    {
        get
        {
            if (_isVisibleHoursCanvas)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }
        // Any value other than Visible, Hidden included, selects the minutes canvas. All four
        // notifications are raised even when the flag did not change.
        set
        {
            if (value.Equals(Visibility.Visible))
            {
                _isVisibleHoursCanvas = true;
            }
            else
            {
                _isVisibleHoursCanvas = false;
            }

            updateProperties();
        }
    }

    public Visibility MinutesCanvas_Visibility
    {
        get
        {
            if (_isVisibleHoursCanvas)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }
        set
        {
            // This is the inverse of HoursCanvas_Visibility: Visible here clears the hours flag.
            if (value.Equals(Visibility.Visible))
            {
                _isVisibleHoursCanvas = false;
            }
            else
            {
                _isVisibleHoursCanvas = true;
            }

            updateProperties();
        }
    }

    // Data context for TextBox(es).
    public DateTime SelectedTime
    {
        get { return _selectedTime; }
        set
        {
            SetProperty(() => (_selectedTime == value), () =>
            {
                _selectedTime = value;
            }, "SelectedTime");
        }
    }


    public string Hours
    {
        get
        {

            // The hour is not zero-padded, while minutes use "D2". At 9:05 this shows Hours "9"
            // and Minutes "05".
            return _selectedTime.Hour.ToString();
        }
        set
        {
            // The setter writes _selectedTime directly, bypassing SelectedTime's setter, so it
            // raises both notifications itself. Text that fails to parse gives 0. A parsed value
            // outside 0–23 makes the DateTime constructor throw ArgumentOutOfRangeException.
            // Seconds are reset to 0.
            if (_selectedTime.Hour.ToString().Equals(value) == false)
            {
                int hours;
                int.TryParse(value, out hours);

                _selectedTime = new DateTime(_selectedTime.Year, _selectedTime.Month, _selectedTime.Day, hours, _selectedTime.Minute, 0);

                RaisePropertyChanged("Hours");
                RaisePropertyChanged("SelectedTime");
            }
        }
    }

    public string Minutes
    {
        get
        {

            return _selectedTime.Minute.ToString("D2");
        }
        set
        {
            // Input is compared with the padded text, so typing "5" when the minute is already 5
            // still differs from "05". The time is rebuilt with the same minute, and the
            // notifications are raised again.
            if (_selectedTime.Minute.ToString("D2").Equals(value) == false)
            {
                int minutes;
                int.TryParse(value, out minutes);

                _selectedTime = new DateTime(_selectedTime.Year, _selectedTime.Month, _selectedTime.Day, _selectedTime.Hour, minutes, 0);

                RaisePropertyChanged("Minutes");
                RaisePropertyChanged("SelectedTime");
            }
        }
    }

    internal void updateCirclesToSelectedTime()
    {
       
    }

    /// <summary>
    /// These are the four properties derived from _isVisibleHoursCanvas. Every path that changes
    /// the flag calls this method so the bound view refreshes.
    /// </summary>
    private void updateProperties()
    {
        RaisePropertyChanged("HoursCanvas_Visibility");
        RaisePropertyChanged("MinutesCanvas_Visibility");

        RaisePropertyChanged("HoursColor");
        RaisePropertyChanged("MinutesColor");
    }

    private void changeHoursAndMinutesTextBlockColor()
    {
        if (_isVisibleHoursCanvas)
        {
            _hoursColor = Brushes.Red;
            _minutesColor = Brushes.Black;
        }
        else
        {
            _hoursColor = Brushes.Black;
            _minutesColor = Brushes.Red;
        }
    }

    // Button Ok, Cancel..
    private void buttonOK(object parameter)
    {
        // As in the Wi-Fi password dialog, the value is set to null first so that assigning true
        // always counts as a change and raises the notification.
        DialogResult = null;

        DialogResult = true;
    }

    private void ButtonCancel(object parameter)
    {
        // set on dialog result false;
        DialogResult = false;
    }
} // end of class ViewModelClockSet
