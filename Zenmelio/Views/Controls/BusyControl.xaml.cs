/*
 * A Grid-based busy indicator that exposes four bindable properties and passes each one on to its
 * XAML child named animation. Each property-changed callback calls a private handler that copies
 * the new value onto that child. IsActive also sets the control's own visibility, so turning it
 * off both stops playback and hides the indicator.
 */
using Zenmelio.Helpers;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Controls
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class BusyControl : Grid
   {
      /// <summary>
      /// Defaults to GlobalsHelper.LOADING_ANIMATION, so a control that never sets Animation still
      /// names an animation for the child to use.
      /// </summary>
      public static readonly BindableProperty AnimationProperty =
         BindableProperty.Create("Animation", typeof(string), typeof(BusyControl), GlobalsHelper.LOADING_ANIMATION, BindingMode.TwoWay, null,
                                 (b, o, n) =>
                                 {
                                    (b as BusyControl).OnAnimationChanged((string)n);

                                 });
      /// <summary>
      /// Starts false, so a new control is hidden and not playing until IsActive is set true.
      /// </summary>
      public static readonly BindableProperty IsActiveProperty =
         BindableProperty.Create("IsActive", typeof(bool), typeof(BusyControl), false, BindingMode.TwoWay, null,
                                 (b, o, n) =>
                                 {
                                    (b as BusyControl).OnIsActiveChanged((bool)n);
                                 });
      public static readonly BindableProperty LoopProperty =
         BindableProperty.Create("Loop", typeof(bool), typeof(BusyControl), true, BindingMode.TwoWay, null,
                                 (b, o, n) =>
                                 {
                                    (b as BusyControl).OnLoopChanged((bool)n);
                                 });
      public static readonly BindableProperty FinishedCommandProperty =
         BindableProperty.Create("FinishedCommand", typeof(ICommand), typeof(BusyControl), null, BindingMode.TwoWay, null,
                                 (b, o, n) =>
                                 {
                                    (b as BusyControl).OnFinishedCommandChanged((ICommand)n);
                                 });

      public BusyControl()
      {
         // This call must come first because the animation child is created from the XAML and is
         // null before it runs.
         this.InitializeComponent();

         // Property-changed callbacks do not run for a property's default value, so the defaults
         // of IsActive and Animation are pushed to the child here by hand.
         OnIsActiveChanged(this.IsActive);
         OnAnimationChanged(this.Animation);
      }

      private void OnIsActiveChanged(bool newValue)
      {
         // Playback and visibility follow the same flag. For example, IsActive = true both starts
         // the animation and shows the control.
         this.animation.IsPlaying = newValue;
         this.IsVisible = newValue;
      }
      private void OnLoopChanged(bool newValue)
      {
         this.animation.Loop = newValue;
      }
      private void OnAnimationChanged(string newValue)
      {
         this.animation.Animation = newValue;
      }
      private void OnFinishedCommandChanged(ICommand newValue)
      {
         this.animation.PlaybackFinishedCommand = newValue;
      }

      public string Animation
      {
         get { return (string)this.GetValue(AnimationProperty); }
         set { this.SetValue(AnimationProperty, value); }
      }
      public bool IsActive
      {
         get { return (bool)this.GetValue(IsActiveProperty); }
         set { this.SetValue(IsActiveProperty, value); }
      }
      public bool Loop
      {
         get { return (bool)this.GetValue(LoopProperty); }
         set { this.SetValue(LoopProperty, value); }
      }
      public ICommand FinishedCommand
      {
         get { return (ICommand)this.GetValue(FinishedCommandProperty); }
         set { this.SetValue(FinishedCommandProperty, value); }
      }
   }
}
