/*
 * Sets up a three-level hierarchical grid and fills it with generated sample data. Root rows are
 * cars, each car expands to its models, and each model expands to two sibling child tables,
 * engines and colors. Each child level is a table definition whose relation names the parent
 * item's property that supplies its rows, and whose single column binds to Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace SilverlightApplication1
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();

            // Automatic columns are turned off, so each level shows only the one Name column added
            // below.
            var modelTable = new GridViewTableDefinition {AutoGenerateFieldDescriptors = false};
            modelTable.FieldDescriptors.Add(new GridViewDataColumn { HeaderText = "Name", DataMemberBinding = new System.Windows.Data.Binding("Name") });
            modelTable.Relation = new PropertyRelation("Models");
            RadGridView1.TableDefinition.ChildTableDefinitions.Add(modelTable);

            var engineTable = new GridViewTableDefinition { AutoGenerateFieldDescriptors = false };
            engineTable.FieldDescriptors.Add(new GridViewDataColumn { HeaderText = "Engine", DataMemberBinding = new System.Windows.Data.Binding("Name") });
            engineTable.Relation = new PropertyRelation("Engines");
            // Engines and colors are both children of the model table, so a model row opens two
            // sub-tables side by side rather than nesting colors under engines.
            modelTable.ChildTableDefinitions.Add(engineTable);

            var colorTable = new GridViewTableDefinition { AutoGenerateFieldDescriptors = false };
            colorTable.FieldDescriptors.Add(new GridViewDataColumn { HeaderText = "Color", DataMemberBinding = new System.Windows.Data.Binding("Name") });
            colorTable.Relation = new PropertyRelation("Colors");
            modelTable.ChildTableDefinitions.Add(colorTable);

            // Builds three cars with three models each, and each model holds three engines and
            // three colors, giving 27 of each in all. The Select queries are deferred, so each
            // enumeration of a Models, Engines or Colors sequence builds new objects.
            RadGridView1.ItemsSource = Enumerable.Range(0, 3).Select(i => new Car
            {
                Name = string.Format("Car{0}", i),
                Models = Enumerable.Range(0, 3).Select(j => new Model
                {
                    Name = string.Format("Model{0}", j),
                    Engines = Enumerable.Range(0, 3).Select(k => new Engine
                    {
                        Name = string.Format("Engine{0}", k)
                    }),
                    Colors = Enumerable.Range(0, 3).Select(l => new CarColor
                    {
                        Name = string.Format("Color{0}", l)
                    })
                })
            });
        }
    }

    public class Car
    {
        public string Name { get; set; }
        public IEnumerable<Model> Models { get; set; }
    }

    public class Model
    {
        public string Name { get; set; }
        public IEnumerable<Engine> Engines { get; set; }
        public IEnumerable<CarColor> Colors { get; set; }
    }

    public class Engine
    {
        public string Name { get; set; }
    }

    public class CarColor
    {
        public string Name { get; set; }
    }
}
