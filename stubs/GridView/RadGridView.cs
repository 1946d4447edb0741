// Stand-in for the grid control library that Page.xaml names: nested text tables.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : UIElement
    {
        public GridViewTableDefinition TableDefinition { get; } = new GridViewTableDefinition();

        public IEnumerable ItemsSource { get; set; }

        public override void Show(TextWriter screen)
        {
            this.TableDefinition.Show(screen, this.ItemsSource, string.Empty);
        }
    }

    public class GridViewTableDefinition
    {
        public bool AutoGenerateFieldDescriptors { get; set; } = true;

        public List<GridViewDataColumn> FieldDescriptors { get; } = new List<GridViewDataColumn>();

        public List<GridViewTableDefinition> ChildTableDefinitions { get; } = new List<GridViewTableDefinition>();

        public PropertyRelation Relation { get; set; }

        // Items may be lazy, so they are enumerated once here.
        internal void Show(TextWriter screen, IEnumerable items, string indent)
        {
            var rows = items.Cast<object>().ToList();
            var columns = this.FieldDescriptors;
            if (this.AutoGenerateFieldDescriptors && columns.Count == 0 && rows.Count > 0)
            {
                // Collections are shown by child tables, not as columns.
                columns.AddRange(rows[0].GetType().GetProperties()
                    .Where(p => p.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(p.PropertyType))
                    .Select(p => new GridViewDataColumn { HeaderText = p.Name, DataMemberBinding = new Binding(p.Name) }));
            }

            screen.WriteLine(indent + string.Join(" | ", columns.Select(c => c.HeaderText)));
            foreach (var row in rows)
            {
                // A binding path is read as one property name, so a dotted path gives an empty
                // cell, whereas Silverlight bindings follow nested paths.
                screen.WriteLine(indent + string.Join(" | ", columns.Select(c => Read(row, c.DataMemberBinding.Path))));
                foreach (var child in this.ChildTableDefinitions)
                {
                    // A row without the relation's property has no child rows.
                    child.Show(screen, (IEnumerable)Read(row, child.Relation.PropertyName) ?? new object[0], indent + "  ");
                }
            }
        }

        private static object Read(object item, string name)
        {
            return item.GetType().GetProperty(name)?.GetValue(item);
        }
    }

    public class GridViewDataColumn
    {
        public string HeaderText { get; set; }

        public Binding DataMemberBinding { get; set; }
    }
}

namespace Telerik.Windows.Data
{
    public class PropertyRelation
    {
        public PropertyRelation(string propertyName)
        {
            this.PropertyName = propertyName;
        }

        internal string PropertyName { get; }
    }
}
