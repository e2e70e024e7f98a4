/*
 * View model for one booking cell. It holds a gym event, derives a cell style from it, and raises
 * change notifications for the style and for the selected and de-emphasized flags.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Zenmelio.Booking;
using Zenmelio.Models;

namespace Zenmelio.ViewModels.Controls
{
    public class BookingEventCellViewModel : INotifyPropertyChanged
    {
        private GymEvent @event;
        private bool isSelected;
        private bool isDeemphasized;

        void OnPropertyChanged([CallerMemberName] string property = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public GymEvent Event
        {
            get => @event;
            set
            {
                @event = value;

                // Style is recomputed only for a non-null event, so assigning null keeps the
                // previous style. No change is raised for Event itself.
                if (@event != null)
                {
                    Style = BookingCellStyleFactory.GetStyle(@event);
                    OnPropertyChanged(nameof(Style));
                }
            }
        }
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                // The change is raised on every assignment, even when the value is the same;
                // IsDeemphasized behaves the same way.
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }
        public bool IsDeemphasized
        {
            get => isDeemphasized;
            set
            {
                isDeemphasized = value;
                OnPropertyChanged(nameof(IsDeemphasized));
            }
        }
        public BookingCellStyle Style { get; private set; }
    }

}
