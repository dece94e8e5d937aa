/*
 * A text box that edits a length stored as a number in UnitValue, formatted and parsed by
 * UnitMeasure using the current UnitType and BaseDenominator. A change to any of these three
 * properties, or a UnitTypeChangedEvent, rewrites the text from the stored value. On focus changes
 * the box publishes its DataContext on InputBoxRevalidateEvent. Every box with that same
 * DataContext then reparses its text and stores either the new value or an error in its own
 * InputBoxData, which is pushed through the ErrorService property binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using LorlaLia.Controls.Input;
using LorlaLia.EventAgregator;
using LorlaLiaCommon;
using LorlaLiaCommon.Measurements;
using LorlaLiaSettings;
using Microsoft.Practices.Composite.Events;

namespace LorlaLia.Controls.Input
  {
  public class UnitInputBox : TextBox
    {
    /// <summary>
    /// Error state for this box only; the ErrorService binding below uses it as its source.
    /// </summary>
    private InputBoxData inputBoxData;
    private IEventAggregator _eventAgg;
    private SubscriptionToken sub1 = null;
    private SubscriptionToken sub2 = null;

    public UnitInputBox()
      : base()
      {
      inputBoxData = new InputBoxData("ID1");

      // Fills the text from UnitValue's default of 0, using the default unit type and denominator.
      ShowUnitValue(UnitValue);
      _eventAgg = ConstantObjects.Instance.EventAgg;
      Binding b = new Binding("Text")
        {
        Mode = BindingMode.TwoWay,
        UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
        NotifyOnValidationError = true,
        ValidatesOnExceptions = true,
        Source = inputBoxData,
        };
      // The update trigger is Explicit, so the error state reaches inputBoxData only when
      // ValidateInput calls UpdateSource. ValidatesOnExceptions turns an exception thrown by the
      // source's setter into a validation error on this box.
      SetBinding(LorlaLiaControls.Support.ErrorService.ErrorProviderProperty, b);

      if (sub1 != null)
        _eventAgg.GetEvent<UnitTypeChangedEvent>().Unsubscribe(sub1);
      // Subscribes through the shared aggregator, so a unit type change anywhere reformats this
      // box's text.
      sub1 = _eventAgg.GetEvent<UnitTypeChangedEvent>().Subscribe(OnUnitTypeChangedEvent);

      if (sub2 != null)
        _eventAgg.GetEvent<InputBoxRevalidateEvent>().Unsubscribe(sub2);
      // Revalidation is broadcast to every box; OnInputBoxRevalidate ignores events for other
      // DataContexts.
      sub2 = _eventAgg.GetEvent<InputBoxRevalidateEvent>().Subscribe(OnInputBoxRevalidate);
      }

    /// <summary>
    /// Two-way by default, so a model binding needs no Mode. Every change, whether from code or a
    /// binding, rewrites Text.
    /// </summary>
    public static readonly DependencyProperty UnitValueProperty =
      DependencyProperty.Register("UnitValue", typeof(double), typeof(UnitInputBox),
                       new FrameworkPropertyMetadata(
                         Convert.ToDouble(
                         0),
                         FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                         new PropertyChangedCallback(UnitValueChanged)));
    public double UnitValue
      {
      get { return (double)GetValue(UnitValueProperty); }
      set { SetValue(UnitValueProperty, value); }
      }
    private static void UnitValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
      UnitInputBox sender = d as UnitInputBox;
      if (sender != null)
        {
        sender.ShowUnitValue(Convert.ToDouble(e.NewValue));
        }
      }

    public static readonly DependencyProperty UnitTypeProperty =
      DependencyProperty.Register("UnitType", typeof(UnitTypes), typeof(UnitInputBox),
                       new UIPropertyMetadata(
                         UnitTypes.Decimal,
                         new PropertyChangedCallback(UnitTypeChanged)));
    public UnitTypes UnitType
      {
      get { return (UnitTypes)GetValue(UnitTypeProperty); }
      set { SetValue(UnitTypeProperty, value); }
      }

    private static void UnitTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
      UnitInputBox sender = d as UnitInputBox;
      if (sender != null)
        {
        sender.ShowUnitValue(sender.UnitValue);
        }
      }

    /// <summary>
    /// Passed to UnitMeasure for both formatting and parsing; the default is 32.
    /// </summary>
    public static readonly DependencyProperty BaseDenominatorProperty =
      DependencyProperty.Register("BaseDenominator", typeof(Int64), typeof(UnitInputBox),
                       new UIPropertyMetadata(
                         Convert.ToInt64(32),
                         new PropertyChangedCallback(BaseDenominatorTypeChanged)));
    public Int64 BaseDenominator
      {
      get { return (Int64)GetValue(BaseDenominatorProperty); }
      set { SetValue(BaseDenominatorProperty, value); }
      }

    private static void BaseDenominatorTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
      var sender = d as UnitInputBox;
      if (d as UnitInputBox != null)
        {
        sender.ShowUnitValue(sender.UnitValue);
        }
      }

    protected override void OnLostFocus(RoutedEventArgs e)
      {
      // Published before the base handler runs; every box with the same DataContext, including
      // this one, revalidates.
      _eventAgg.GetEvent<InputBoxRevalidateEvent>().Publish(DataContext);
      base.OnLostFocus(e);
      }

    protected override void OnGotFocus(RoutedEventArgs e)
      {
      // Gaining focus also triggers revalidation, so boxes that share a DataContext refresh their
      // errors as the user moves between them.
      _eventAgg.GetEvent<InputBoxRevalidateEvent>().Publish(DataContext);
      base.OnGotFocus(e);
      }


    /// <summary>
    /// Parses the current text. A valid result becomes UnitValue, and the change callback rewrites
    /// Text in formatted form. An invalid result leaves UnitValue as it was and records the
    /// returned message as the error.
    /// </summary>
    private void ValidateInput()
      {
      bool valid;
      double number;
      string result = UnitMeasure.Parse(Text, BaseDenominator, UnitType, out valid, out number);
      if (valid)
        {
        double oldv = Convert.ToDouble(GetValue(UnitValueProperty));
        SetValue(UnitValueProperty, number);
        BindingExpression be = GetBindingExpression(UnitValueProperty);
        // An equal value raises no property change, so the binding would not push it. UpdateSource
        // sends it to the bound source anyway, for example when the text reparses to the value
        // already held.
        if (oldv == number)
          {
          if (be != null)
            {
            be.UpdateSource();
            }
          }
        inputBoxData.ErrorPresent = false;
        }
      else
        {
        inputBoxData.ErrorMessage = result;
        inputBoxData.ErrorPresent = true;
        }
      // Runs in both branches so the error display follows the new ErrorPresent state.
      GetBindingExpression(LorlaLiaControls.Support.ErrorService.ErrorProviderProperty).UpdateSource();
      }

    private void ShowUnitValue(double d)
      {
      // The output depends on the current BaseDenominator and UnitType, which is why changing
      // either one calls this method again.
      SetValue(TextProperty, UnitMeasure.ConvertBaseMeasureToString(d, BaseDenominator, UnitType));
      }

    private void OnUnitTypeChangedEvent(object obj)
      {
      ShowUnitValue(UnitValue);
      }

    private void OnInputBoxRevalidate(object o)
      {
      // Reference comparison with the published object; boxes bound to other data ignore the
      // event, and a null DataContext matches every box whose DataContext is also null.
      if (o == this.DataContext)
        {
        ValidateInput();
        }
      }
    }
  }
