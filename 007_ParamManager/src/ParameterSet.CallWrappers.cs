/*
 * Static helpers that take untyped object arguments, cast each to the WinForms type it needs, and
 * apply one property set, event subscription, initialization end or layout call. A wrong argument
 * type throws InvalidCastException at the cast. NoInlining keeps each one a separate call.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ParamManager;

public partial class ParameterSet : Form
{
    /// <summary>
    /// The child collection comes back typed as object, so callers must cast it before adding
    /// controls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetControls(object control) { return ((Control)control).Controls; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBorderStyle(object form, FormBorderStyle style) { ((Form)form).FormBorderStyle = style; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetControlName(object control, object name) { ((Control)control).Name = (string)name; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetShowIcon(object form, bool showIcon) { ((Form)form).ShowIcon = showIcon; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddLoadHandler(object form, object handler) { ((Form)form).Load += (EventHandler)handler; }
    /// <summary>
    /// The handler must be an EventHandler delegate, or the cast fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddVisibleChangedHandler(object control, object handler) { ((Control)control).VisibleChanged += (EventHandler)handler; }
    /// <summary>
    /// Closes the batch opened by a matching ISupportInitialize.BeginInit on the same component.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void EndInitialization(object component) { ((ISupportInitialize)component).EndInit(); }
    /// <summary>
    /// Passing true also runs any pending layout at once; false only lifts the suspension.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeContainerLayout(object control, bool performLayout) { ((Control)control).ResumeLayout(performLayout); }
    /// <summary>
    /// Forces a layout pass on the control right away.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void PerformLayoutPass(object control) { ((Control)control).PerformLayout(); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ResumeControlLayout(object control, bool performLayout) { ((Control)control).ResumeLayout(performLayout); }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RefreshControlLayout(object control) { ((Control)control).PerformLayout(); }
}
