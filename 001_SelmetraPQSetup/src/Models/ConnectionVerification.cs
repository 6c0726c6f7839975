/*
 * Backs the connection verification view with several kinds of data: numeric readings with their
 * display strings and units, harmonic, angle and unbalance text, the energy flow direction,
 * current flow flags with their arrow images, voltage and current correction results mapped to
 * result images, and the voltage and current phase mappings. The arrow images are derived state.
 * _imageCurrentFlow is rebuilt from _energyFlow and _currentFlow whenever either is assigned,
 * while the legend images are computed on read from _energyFlow alone. Assigning a phase mapping
 * calls the owning ViewModelTabConnectionVerification's UpdatePhaseLabelsVolt or
 * UpdatePhaseLabelsCurr. Most setters go through SetProperty with a name; the rest raise names
 * explicitly or stay silent.
 */
using System.Globalization;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.ViewModels;

namespace Selmetra.PQSetup.Models
{
    class ConnectionVerification : ExtendedINotifyPropertyChanged
    {
        private ViewModelTabConnectionVerification _parent;
        private CultureInfo _cultureInfo;

        internal ConnectionVerification(ViewModelTabConnectionVerification parent, CultureInfo cultureInfo)
        {
            _parent = parent;
            _cultureInfo = cultureInfo;
            // All four arrow slots start as the black down image. They follow _currentFlow only
            // once CurrentFlow or EnergyFlow is assigned and UpdateImageCurrentFlow runs. The slot
            // count of four also caps how long a CurrentFlow array may be.
            _imageCurrentFlow = new string[] { _imageBlackDown, _imageBlackDown, _imageBlackDown, _imageBlackDown };
            _currentFlow = new bool[4];
            _energyFlow = ENUM_EnergyFlow.load;
            _selectedPhasor = ENUM_PhasorSelection.PhaseToNeutral;
            _correctionResultVolt = ENUM_CorrectionResult.negative;
            _correctionResultCurr = ENUM_CorrectionResult.positive;
            // Identity mapping: position i starts mapped to index i, for both voltage and current.
            _phaseMappingVolt = new int?[] { 0, 1, 2 };
            _phaseMappingCurr = new int?[] { 0, 1, 2 };
        }

        #region private members
        /// <summary>
        /// Nullable numeric readings; their setters below raise no change notification, unlike
        /// those of the Display and Unit string arrays.
        /// </summary>
        private float?[] _volt;
        private float?[] _curr;
        private float?[] _pow;
        private string[] _displayVolt;
        private string[] _displayCurr;
        private string[] _displayPow;
        private string[] _unitVolt;
        private string[] _unitCurr;
        private string[] _unitPow;

        // More tab Demo
        private string[] _displayVoltsHarm1;
        private string[] _displayVoltsAngle;
        private string[] _unitVoltsHarm;
        private string[] _displayAmpsHarm1;
        private string[] _displayAmpsAngle;
        private string[] _unitAmpsHarm;
        private string _negSeqUnbalance;
        private string _zeroSeqUnbalance;
        private bool?[] _invertAmps;


        private bool[] _currentFlow;
        private string[] _imageCurrentFlow;

        private ENUM_EnergyFlow _energyFlow;
        private ENUM_PhasorSelection _selectedPhasor;
        private const string _imageRedUp = "/PQSetup;component/Images/RedUp.png";
        private const string _imageRedDown = "/PQSetup;component/Images/RedDown.png";
        private const string _imageBlackUp = "/PQSetup;component/Images/BlackUp.png";
        private const string _imageBlackDown = "/PQSetup;component/Images/BlackDown.png";
        private ENUM_CorrectionResult _correctionResultVolt;
        private ENUM_CorrectionResult _correctionResultCurr;
        /// <summary>
        /// Indexed by the integer value of an ENUM_CorrectionResult, so the order of these four
        /// paths must follow that enum's numbering. The voltage and current result images both read
        /// from this one array.
        /// </summary>
        private string[] _ImageList_ConnectionResult = { "/PQSetup;component/Images/Connection/ResultLeft.png",
                                                        "/PQSetup;component/Images/Connection/ResultRight.png",
                                                        "/PQSetup;component/Images/Connection/ResultOK.png",
                                                        "/PQSetup;component/Images/Connection/ResultNo.png"
        };
        private int?[] _phaseMappingVolt;
        private int?[] _phaseMappingCurr;

        #endregion private members

        #region properties

        public string[] UnitVolt
        {
            get { return _unitVolt; }
            set { SetProperty(() => _unitVolt == value, () => _unitVolt = value, "UnitVolt"); }
        }
        public string[] UnitCurr
        {
            get { return _unitCurr; }
            set { SetProperty(() => _unitCurr == value, () => _unitCurr = value, "UnitCurr"); }
        }
        public string[] UnitPow
        {
            get { return _unitPow; }
            set { SetProperty(() => _unitPow == value, () => _unitPow = value, "UnitPow"); }
        }  
        public float?[] Volt
        {
            get { return _volt; }
            set { _volt = value; }
        }
        public float?[] Curr
        {
            get { return _curr; }
            set { _curr = value; }
        }
        public float?[] Pow
        {
            get { return _pow; }
            set { _pow = value; }
        }
        public string[] DisplayVolt
        {
            get { return _displayVolt; }
            set { SetProperty(() => _displayVolt == value, () => _displayVolt = value, "DisplayVolt"); }
        }
        public string[] DisplayCurr
        {
            get { return _displayCurr; }
            set { SetProperty(() => _displayCurr == value, () => _displayCurr = value, "DisplayCurr"); }
        }
        public string[] DisplayPow
        {
            get { return _displayPow; }
            set { SetProperty(() => _displayPow == value, () => _displayPow = value, "DisplayPow"); }
        }

        #region MorePARTfunctions
        public string[] DisplayVoltsHarm1
        {
            get { return _displayVoltsHarm1; }
            set { SetProperty(() => _displayVoltsHarm1 == value, () => _displayVoltsHarm1 = value, "DisplayVoltsHarm1"); }
        }
        public string[] DisplayVoltsAngle
        {
            get { return _displayVoltsAngle; }
            set { SetProperty(() => _displayVoltsAngle == value, () => _displayVoltsAngle = value, "DisplayVoltsAngle"); }
        }
        public string[] UnitVoltsHarm
        {
            get { return _unitVoltsHarm; }
            set { SetProperty(() => _unitVoltsHarm == value, () => _unitVoltsHarm = value, "UnitVoltsHarm"); }
        }
        public string NegSeqUnbalance
        {
            get { return _negSeqUnbalance; }
            set { SetProperty(() => _negSeqUnbalance == value, () => _negSeqUnbalance = value, "NegSeqUnbalance"); }
        }
        public string ZeroSeqUnbalance
        {
            get { return _zeroSeqUnbalance; }
            set { SetProperty(() => _zeroSeqUnbalance == value, () => _zeroSeqUnbalance = value, "ZeroSeqUnbalance"); }
        }

        // More tab
        public string[] DisplayAmpsHarm1
        {
            get { return _displayAmpsHarm1; }
            set { SetProperty(() => _displayAmpsHarm1 == value, () => _displayAmpsHarm1 = value, "DisplayAmpsHarm1"); }
        }
        public string[] DisplayAmpsAngle
        {
            get { return _displayAmpsAngle; }
            set { SetProperty(() => _displayAmpsAngle == value, () => _displayAmpsAngle = value, "DisplayAmpsAngle"); }
        }
        public string[] UnitAmpsHarm
        {
            get { return _unitAmpsHarm; }
            set { SetProperty(() => _unitAmpsHarm == value, () => _unitAmpsHarm = value, "UnitAmpsHarm"); }
        }

        public bool?[] InvertAmps
        {
            get { return _invertAmps; }
            set { SetProperty(() => _invertAmps == value, () => _invertAmps = value, "InvertAmps"); }
        }
        #endregion


        /// <summary>
        /// Recomputes the arrow images and re-announces both legend images on every assignment,
        /// even an unchanged one, since all of them derive from _energyFlow.
        /// </summary>
        public ENUM_EnergyFlow EnergyFlow
        {
            get { return _energyFlow; }
            set
            {
                SetProperty(() => _energyFlow == value, () => _energyFlow = value, "EnergyFlow");
                UpdateImageCurrentFlow();
                UpdateImageLegend();
            }
        }

        public ENUM_PhasorSelection SelectedPhasor
        {
            get { return _selectedPhasor; }
            set { SetProperty(() => _selectedPhasor == value, () => _selectedPhasor = value, "SelectedPhasor"); }
        }

        /// <summary>
        /// Replaces the array without any notification for CurrentFlow itself, then rebuilds the
        /// arrow images from it. The new array must have no more entries than _imageCurrentFlow's
        /// four, because UpdateImageCurrentFlow indexes both arrays by the same position.
        /// </summary>
        public bool[] CurrentFlow
        {
            get { return _currentFlow; }
            set
            {
                _currentFlow = value;
                UpdateImageCurrentFlow();
            }
        }
        /// <summary>
        /// Computed from _energyFlow with no backing field, so a change is announced only through
        /// UpdateImageLegend. Load flow gives the black up arrow; any other flow gives the red up
        /// arrow.
        /// </summary>
        public string ImageLegendLoad
        {
            get { return _energyFlow == ENUM_EnergyFlow.load ? _imageBlackUp : _imageRedUp; }
        }
        public string ImageLegendGenerator
        {
            get { return _energyFlow == ENUM_EnergyFlow.load ? _imageRedDown : _imageBlackDown; }
        }

        public string[] ImageCurrentFlow
        {
            get { return _imageCurrentFlow; }
            set { SetProperty(() => _imageCurrentFlow == value, () => _imageCurrentFlow = value, "ImageCurrentFlow"); }
        }

        /// <summary>
        /// SetProperty is given the name Image_ConnectionResultVolt, not ConnectionResultVolt, so a
        /// new result is announced as a change of the image path derived from it.
        /// </summary>
        public ENUM_CorrectionResult ConnectionResultVolt
        {
            get { return _correctionResultVolt; }
            set { SetProperty(() => _correctionResultVolt == value, () => _correctionResultVolt = value, "Image_ConnectionResultVolt"); }
        }

        public ENUM_CorrectionResult ConnectionResultCurr
        {
            get { return _correctionResultCurr; }
            set { SetProperty(() => _correctionResultCurr == value, () => _correctionResultCurr = value, "Image_ConnectionResultCurr"); }
        }

        /// <summary>
        /// Looks the image up by the integer value of the current result; for example, a result
        /// whose value is 2 selects the third path in _ImageList_ConnectionResult.
        /// </summary>
        public string Image_ConnectionResultCurr 
        {
            get { return _ImageList_ConnectionResult[(int)_correctionResultCurr]; }
            set { SetProperty(() => _ImageList_ConnectionResult[(int)_correctionResultCurr] == value, () => _ImageList_ConnectionResult[(int)_correctionResultCurr] = value, "Image_ConnectionResultCurr"); }
        }

        public string Image_ConnectionResultVolt
        {
            get { return _ImageList_ConnectionResult[(int)_correctionResultVolt]; }
            set { SetProperty(() => _ImageList_ConnectionResult[(int)_correctionResultVolt] == value, () => _ImageList_ConnectionResult[(int)_correctionResultVolt] = value, "Image_ConnectionResultVolt"); }
        }



        /// <summary>
        /// After SetProperty, the parent's UpdatePhaseLabelsVolt runs on every assignment,
        /// including one that passes the same array. The entries are nullable, so a position may
        /// hold null.
        /// </summary>
        public int?[] PhaseMappingVolt
        {
            get { return _phaseMappingVolt; }
            set
            {
                SetProperty(() => _phaseMappingVolt == value, () => _phaseMappingVolt = value, "PhaseMappingVolt");
                _parent.UpdatePhaseLabelsVolt();
            }
        }
        public int?[] PhaseMappingCurr
        {
            get { return _phaseMappingCurr; }
            set
            {
                SetProperty(() => _phaseMappingCurr == value, () => _phaseMappingCurr = value, "PhaseMappingCurr");
                _parent.UpdatePhaseLabelsCurr();
            }
        }

        #endregion properties

        #region public methods

        /// <summary>
        /// Raises both legend names because those properties are computed from _energyFlow and have
        /// no setter of their own to announce a change.
        /// </summary>
        public void UpdateImageLegend()
        {
            RaisePropertyChanged("ImageLegendLoad");
            RaisePropertyChanged("ImageLegendGenerator");
        }
        /// <summary>
        /// Rewrites _imageCurrentFlow in place, slot by slot. With load flow, true gives the black
        /// up arrow and false the red down one. With generator flow, true gives red up and false
        /// gives black down. Any other flow value leaves the slots unchanged. Example: load with
        /// {true, false, true, true} gives black up, red down, black up, black up.
        /// </summary>
        public void UpdateImageCurrentFlow()
        {
            for (int i = 0; i < _currentFlow.Length; i++)
            {
                if (_energyFlow == ENUM_EnergyFlow.load)
                    _imageCurrentFlow[i] = _currentFlow[i] == true ? _imageBlackUp : _imageRedDown;
                else if (_energyFlow == ENUM_EnergyFlow.generator)
                    _imageCurrentFlow[i] = _currentFlow[i] == true ? _imageRedUp : _imageBlackDown;
            }
            // The array object is the same one and only its entries changed, so ImageCurrentFlow's
            // setter is bypassed and the change has to be raised by name here.
            RaisePropertyChanged("ImageCurrentFlow");
        }
        #endregion public methods

    }
}
