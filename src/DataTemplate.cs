/*
 * Data templates that build Avalonia controls for items, optionally reusing one cached control.
 * DataTemplateBase.Build either calls BuildCore each time or, when IsRecyclable is set, builds
 * once and keeps the control in recyclableControl. On every later call it refreshes that control
 * through UpdateControl. TypedDataTemplate sends items of type T0 to a typed Build and all other
 * items to BuildFallback. TextBlockTemplate renders a TaggedText as a stretched TextBlock with an
 * optional text style and tooltip.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Media;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;

public abstract partial class DataTemplateBase : IDataTemplate, ITemplate<object, Control>
{
    protected DataTemplateBase()
    {
    }

    public virtual Control Build(object? param)
    {
        Control control;

        if (this.IsRecyclable)
        {
            // The cached control is created only on the first call. Afterwards the same instance
            // is returned for every item, so UpdateControl must bring it in line with param.
            control = this.recyclableControl ?? (this.recyclableControl = BuildCore(param));
            UpdateControl(control, param);
        }
        else control = BuildCore(param);

        return control;
    }

    protected virtual void UpdateControl(Control control, object? param)
    {

    }
}

public abstract partial class TypedDataTemplate<T0> : DataTemplateBase
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Match(object? data)
    {
        return data is T0;
    }

    public sealed override Control Build(object? param)
    {
        Control control;
        if (param is T0 cast)
        {
            if (IsRecyclable)
            {
                // recyclableControl is shared with the fallback branch below, so whichever branch
                // runs first decides which control is cached and reused for both kinds of item.
                control = this.recyclableControl ?? (this.recyclableControl = Build(cast));
                UpdateControl(control, cast);
            }
            else
            {
                control = Build(cast);
            }
        }
        else if (IsRecyclable)
        {
            control = this.recyclableControl ?? (this.recyclableControl = BuildFallback(param));
            // param is typed object? here, so this calls the sealed no-op overload; a reused
            // control gets no update for items that are not T0.
            UpdateControl(control, param);
        }
        else
        {
            control = BuildFallback(param);
        }

        return control;
    }

    protected sealed override Control BuildCore(object? param)
    {
        if (param is T0 cast)
        {
            return this.Build(cast);
        }
        return BuildFallback(param);
    }

    /// <summary>
    /// Returns null by default, so Build and BuildCore yield null for items that are not T0 unless
    /// a subclass overrides this.
    /// </summary>
    protected virtual Control? BuildFallback(object? param)
    {
        return null;
    }

    protected sealed override void UpdateControl(Control control, object? param)
    {
    }

    protected virtual void UpdateControl(Control control, T0 value)
    {
    }
}




public abstract class TextBlockTemplate<T0> : TypedDataTemplate<TaggedText<T0>>
{
    [JsonPropertyName("")]
    public Thickness TextMargin { get; set; } = new Thickness(0);

    public sealed override Control Build(TaggedText<T0> param)
    {

        var textbox = this.CreateTextBlock(param);
        // CreateTextBlock is virtual and an override may return null; the tooltip is attached only
        // when a control exists.
        if(textbox != null)
        {
            object? value;

            if (this.TryGetTooltip(param, out value))
            {
                ToolTip.SetTip(textbox, value);
            }
        }

        return textbox;
    }

    public virtual Control CreateTextBlock(TaggedText<T0> param)
    {
        var textbox = new TextBlock()
        {
            Text = param.Text,
            HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Stretch,
            Margin = this.TextMargin,
        };

        var background = param.OverlayColor;
        if (background == null)
        {
            textbox.Background = Avalonia.Media.Brushes.Transparent;
        }
        else TextStyleHelpers.ApplyTextStyle(textbox, background);

        return textbox;
    }

    public virtual bool TryGetTooltip(TaggedText<T0> template, out object? value)
    {
        // The tooltip is the text as returned by NullIfEmpty. When that is null, no tooltip is set
        // and false is returned.
        value = StringExtensions.NullIfEmpty(template.Text);
        if (value != null) return true;
        return false;
    }
}
