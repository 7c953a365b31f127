/*
 * Shows a sequence of pages built from step factories and tracks the current index. Back and Next
 * swap in a new page and update IsLastStep and whether Back is available. Skip and Finish both set
 * the configuration's finished flag, save it and dismiss the modal.
 */
using System;
using Avalonia;
using CommunityToolkit.Mvvm.Input;
using Huskui.Avalonia.Controls;
using Polymerium.Avalonia.Components;
using Polymerium.Avalonia.Controls;
using Polymerium.Avalonia.Services;

namespace Polymerium.Avalonia.Modals;

/// <summary>
/// The first-run introduction: pages through its steps, and once finished or skipped it is not
/// shown again.
/// </summary>
public partial class OobeModal : Modal
{
    public static readonly DirectProperty<OobeModal, OobeStep> StepProperty =
        AvaloniaProperty.RegisterDirect<OobeModal, OobeStep>(nameof(Step), o => o.Step);

    public static readonly DirectProperty<OobeModal, bool> IsLastStepProperty =
        AvaloniaProperty.RegisterDirect<OobeModal, bool>(nameof(IsLastStep), o => o.IsLastStep);

    /// <summary>
    /// Factories, so each visit builds a new page; the array order is the page order, and its
    /// length decides IsLastStep.
    /// </summary>
    private readonly Func<OobeStep>[] _steps = [() => new OobeWelcome(), () => new OobeFeatures(), () => new OobeFinish()];
    private readonly ConfigurationService _configuration;
    private int _index;

    public OobeModal(ConfigurationService configuration)
    {
        _configuration = configuration;
        Step = _steps[0]();
        InitializeComponent();
    }

    public OobeStep Step
    {
        get;
        private set => SetAndRaise(StepProperty, ref field, value);
    }

    public bool IsLastStep => _index == _steps.Length - 1;

    private void GoTo(int index)
    {
        // IsLastStep is computed from _index, so its old value is taken before _index changes,
        // which lets a correct change notice be raised.
        var wasLast = IsLastStep;
        _index = index;
        Step = _steps[index]();
        RaisePropertyChanged(IsLastStepProperty, wasLast, IsLastStep);
        // CanGoBack depends on _index; without this call Back keeps its old enabled state.
        BackCommand.NotifyCanExecuteChanged();
    }

    private bool CanGoBack() => _index > 0;

    [RelayCommand(CanExecute = nameof(CanGoBack))]
    private void Back() => GoTo(_index - 1);

    [RelayCommand]
    private void Next() => GoTo(_index + 1);

    [RelayCommand]
    private void Skip() => Finish();

    [RelayCommand]
    private void Finish()
    {
        _configuration.Value.IsOobeFinished = true;
        _configuration.Save();
        Dismiss();
    }
}
