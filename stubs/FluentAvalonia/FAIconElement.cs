// Stand-in for FluentAvalonia.UI.Controls.FAIconElement (FluentAvaloniaUI 2.x, Avalonia 11): base of the icon elements, with their foreground.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Media;

namespace FluentAvalonia.UI.Controls
{
    public abstract class FAIconElement : Control
    {
        public static readonly StyledProperty<IBrush> ForegroundProperty = TextElement.ForegroundProperty.AddOwner<FAIconElement>();

        static FAIconElement()
        {
            AffectsRender<FAIconElement>(ForegroundProperty);
        }

        public IBrush Foreground
        {
            get => GetValue(ForegroundProperty);
            set => SetValue(ForegroundProperty, value);
        }
    }
}
