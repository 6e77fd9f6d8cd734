using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Media;

/// <summary>
/// Ресурсы интерфейса: отложенные фабрики геометрий и кистей.
/// </summary>
public partial class ComponentResources
{
    private partial class DeferredFactories
    {
        /// <summary>
        /// Создаёт геометрию из строки ресурса.
        /// </summary>
        public static object CreateEmptyGeometry(IServiceProvider serviceProvider)
        {
            CreateResourceDictionary(serviceProvider);
            return StreamGeometry.Parse(Strings.Lookup(""));
        }

        /// <summary>
        /// Создаёт геометрию из строки ресурса.
        /// </summary>
        public static object CreateEmptyGeometryCopy(IServiceProvider serviceProvider)
        {
            CreateResourceDictionary(serviceProvider);
            return StreamGeometry.Parse(Strings.Lookup(""));
        }

        /// <summary>
        /// Создаёт геометрию из строки ресурса.
        /// </summary>
        public static object CreateEmptyGeometryAlt(IServiceProvider serviceProvider)
        {
            CreateResourceDictionary(serviceProvider);
            return StreamGeometry.Parse(Strings.Lookup(""));
        }

        /// <summary>
        /// Создаёт тёмно-серую кисть.
        /// </summary>
        public static object CreateDarkBrush(IServiceProvider serviceProvider)
        {
            CreateResourceDictionary(serviceProvider);
            return new Avalonia.Media.Immutable.ImmutableSolidColorBrush(0xFF696969);
        }

        /// <summary>
        /// Создаёт белую кисть.
        /// </summary>
        public static object CreateWhiteBrush(IServiceProvider serviceProvider)
        {
            CreateResourceDictionary(serviceProvider);
            return new Avalonia.Media.Immutable.ImmutableSolidColorBrush(0xFFFFFFFF);
        }

        /// <summary>
        /// Создаёт белую кисть.
        /// </summary>
        public static object CreateWhiteBrushAlt(IServiceProvider serviceProvider)
        {
            CreateResourceDictionary(serviceProvider);
            return new Avalonia.Media.Immutable.ImmutableSolidColorBrush(0xFFFFFFFF);
        }

        /// <summary>
        /// Создаёт тёмно-серую кисть.
        /// </summary>
        public static object CreateDarkBrushAlt(IServiceProvider serviceProvider)
        {
            CreateResourceDictionary(serviceProvider);
            return new Avalonia.Media.Immutable.ImmutableSolidColorBrush(0xFF696969);
        }
    }
}
