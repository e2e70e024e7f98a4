using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Newtonsoft.Json;

namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Represents a range with main properties.
    /// </summary>
    /// <typeparam name="T">The comparable object.</typeparam>
    public abstract class AbstractRange<T>
        : IRange<T>, INotifyPropertyChanged where T : IComparable
    {
        /// <summary>
        /// The start.
        /// </summary>
        protected T _start;

        /// <summary>
        /// The end.
        /// </summary>
        protected T _end;

        /// <summary>
        /// Event that is raised when a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the start. This will be serialized.
        /// </summary>
        [JsonProperty("start")]
        public virtual T Start { get => _start; set { _start = value; OnPropertyChanged(); } }

        /// <summary>
        /// Gets or sets the end. This will be serialized.
        /// </summary>
        [JsonProperty("end")]
        public virtual T End { get => _end; set { _end = value; OnPropertyChanged(); } }

        /// <summary>
        /// Gets or sets the min.
        /// </summary>
        [JsonIgnore]
        public virtual T Min { get; set; }

        /// <summary>
        /// Gets or sets the max.
        /// </summary>
        [JsonIgnore]
        public virtual T Max { get; set; }

        /// <summary>
        /// Raises the PropertyChanged event for the given property.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName]string property = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
