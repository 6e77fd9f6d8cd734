// Stand-in for HtmlRenderer.Adapters (RAdapter): the assemblies that HTML content may load resources from.
using System.Collections.Generic;
using System.Reflection;

namespace HtmlRenderer.Adapters
{
    public abstract class RAdapter
    {
        public static List<Assembly> References { get; } = new List<Assembly>();
    }
}
