/*
 * Two attributes that attach display and mapping metadata to code elements. Every string argument
 * passes through StringParser.Checked before it is stored. Only DisplayInfoAttribute adds
 * behaviour: a ToString that picks the first usable text among its fields.
 */
using System;

public sealed class DisplayInfoAttribute(
   string name,
   string alias,
   string label,
   string summary,
   string description,
   int order,
   int level = 0,
   int group = 0,
   double scale = 1d,
   string unit = null,
   byte precision = 7,
   byte width = 13)
   : Attribute
{
   public string Name { get; private set; } = StringParser.Checked(name);
   public string Alias { get; private set; } = StringParser.Checked(alias);
   public string Label { get; private set; } = StringParser.Checked(label);
   public string Summary { get; private set; } = StringParser.Checked(summary);
   public string Description { get; private set; } = StringParser.Checked(description);
   public int Order { get; private set; } = order;
   private int Level { set; get; } = level;
   private int Group { set; get; } = group;
   private double Scale { set; get; } = scale;
   private string Unit { set; get; } = StringParser.Checked(unit);
   private byte Precision { set; get; } = precision;
   private byte Width { set; get; } = width;

   /// <summary>
   /// Tries Name, Label, Alias, Summary and Description in that order, which is not their
   /// declaration order, and skips any that are null or whitespace. For example, a blank Name and
   /// Label with Alias "x" give "x". If all of them are blank, a nonzero Order is printed;
   /// otherwise the result is an empty string.
   /// </summary>
   public override string ToString() => !string.IsNullOrWhiteSpace(Name)
      ? Name
      : !string.IsNullOrWhiteSpace(Label)
         ? Label
         : !string.IsNullOrWhiteSpace(Alias)
         ? Alias
         : !string.IsNullOrWhiteSpace(Summary)
         ? Summary
         : !string.IsNullOrWhiteSpace(Description)
         ? Description
         : Order != 0
         ? Order.ToString()
         : "";
}

public class MappingAttribute(string first, string second, string excelSubDir, string prefix, int sheetLines) : Attribute
{
   public string First { get; } = StringParser.Checked(first);
   public string Second { get; } = StringParser.Checked(second);
   private readonly string ExcelSubDir = StringParser.Checked(excelSubDir);
   private readonly string Prefix = StringParser.Checked(prefix);
   private readonly int SheetLines = sheetLines;
}
