namespace FileHelpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Column title of a record field in the header line of an exported file.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class FieldTitleAttribute : Attribute
    {
        public FieldTitleAttribute(string title)
        {
            this.Title = title;
        }

        public string Title { get; private set; }
    }

    /// <summary>
    /// Text placed between the column titles of the header line.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class JoinerAttribute : Attribute
    {
        public JoinerAttribute(string separator)
        {
            this.Separator = separator;
        }

        public string Separator { get; private set; }
    }

    public static class FileHelpersTypeExtensions
    {
        /// <summary>
        /// Header line of a delimited record type: the titles of its fields (the field name when it
        /// has no FieldTitle) in the order FileHelpers writes them, joined by the record's Joiner,
        /// or by its DelimitedRecord separator when it has none.
        /// </summary>
        public static string GetCsvHeader(this Type type)
        {
            var fields = new List<FieldInfo>();
            var hierarquia = new List<Type>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                hierarquia.Insert(0, t);

            // Base class fields come first, each class in declaration order.
            foreach (var t in hierarquia)
            {
                fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                                 .Where(f => !f.IsDefined(typeof(FieldHiddenAttribute), false) &&
                                             !f.IsDefined(typeof(FieldNotInFileAttribute), false))
                                 .OrderBy(f => f.MetadataToken));
            }

            if (fields.Any(f => f.IsDefined(typeof(FieldOrderAttribute), false)))
            {
                fields = fields.Select((f, i) => new { f, i })
                               .OrderBy(x => x.f.IsDefined(typeof(FieldOrderAttribute), false) ? x.f.GetCustomAttribute<FieldOrderAttribute>(false).Order : int.MaxValue)
                               .ThenBy(x => x.i)
                               .Select(x => x.f)
                               .ToList();
            }

            var joiner = type.GetCustomAttribute<JoinerAttribute>(true);
            string separador;
            if (joiner != null)
                separador = joiner.Separator;
            else
            {
                var delimited = type.GetCustomAttribute<DelimitedRecordAttribute>(true);
                separador = delimited != null ? delimited.Separator : ",";
            }

            return string.Join(separador, fields.Select(f =>
            {
                var title = f.GetCustomAttribute<FieldTitleAttribute>(false);
                return title != null ? title.Title : f.Name;
            }));
        }
    }
}
