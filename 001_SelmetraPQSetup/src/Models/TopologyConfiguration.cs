/*
 * Bindable selection state for study type, topology and phase color code, together with
 * collections that views can list choices from. Each setter uses the lambda SetProperty overload,
 * so a real change raises PropertyChanged with the property's name and an equal value raises
 * nothing. The constructor presets energy and single. The phase color code keeps the enum's
 * default value.
 */
using Selmetra.PQSetup.Helpers;
using System.Collections.ObjectModel;

namespace Selmetra.PQSetup.Models
{
    internal class TopologyConfiguration : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// The three collections start null, and replacing one raises no PropertyChanged.
        /// </summary>
        public ObservableCollection<StudyType> StudyTypeCollection { get; set; }

        public ObservableCollection<TopologyType> TopologyCollection { get; set; }

        public ObservableCollection<PhaseColorCode> PhaseColorCodeCollection { get; set; }
        

        public TopologyConfiguration()
        {
            _selectedStudyType = ENUM_StudyConf.energy;
            _selectedTopology = ENUM_TopologyConf.single;
        }



        ENUM_StudyConf _selectedStudyType;
        public ENUM_StudyConf SelectedStudyType
        {
            get { return _selectedStudyType; }
            set
            {
                SetProperty(() => _selectedStudyType == value, () => _selectedStudyType = value);
            }
        }

        ENUM_TopologyConf _selectedTopology;
        public ENUM_TopologyConf SelectedTopology
        {
            get { return _selectedTopology; }
            set { SetProperty(() => _selectedTopology == value, () => _selectedTopology = value); }
        }

        ENUM_PhaseColorCodeConf _selectedPhaseColorCode;
        public ENUM_PhaseColorCodeConf SelectedPhaseColorCode
        {
            get { return _selectedPhaseColorCode; }
            set { SetProperty(() => _selectedPhaseColorCode == value, () => _selectedPhaseColorCode = value); }
        }
    }
}
