/*
 * Builds an in-memory ORDERS table and binds it through one BindingSource that both the grid and
 * the edit panel use. The search panel writes its generated condition and parameters into the
 * grid's status text, and the diagram panel draws freshly built elements on every Paint. Each
 * element is drawn by moving the Graphics origin to its location and letting its renderer draw at
 * that local origin.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aldeno.Diagramming;
using Aldeno.Diagramming.Forms.Rendering;
using CoreBpm.Utility.CtlFactory;
using CoreBpmUtility.ExtendControl;
using CoreBpmUtility.ExtendControl.EditControl;
using CoreBpmUtility.ExtendControl.SearchControl;

namespace Example
{
    /// <summary>
    /// One window: a search panel over a grid, and beside the grid an edit panel on the grid's
    /// current row and a small diagram.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            DataSet data = new DataSet();
            DataTable orders = data.Tables.Add("ORDERS");
            orders.Columns.Add("NAME", typeof(string));
            orders.Columns.Add("KIND", typeof(string));
            orders.Columns.Add("AMOUNT", typeof(decimal));
            orders.Rows.Add("纸张", "A", 120m);
            orders.Rows.Add("墨盒", "B", 45.5m);
            orders.Rows.Add("文件夹", "A", 8m);
            // Because the grid and the edit panel share this BindingSource, they share one current
            // position, so the edit panel shows whichever row is current.
            BindingSource source = new BindingSource(data, "ORDERS");

            CListItem[] kinds = { new CListItem("办公", "A"), new CListItem("耗材", "B") };
            // Search and edit both use this one array. KIND's item values "A" and "B" match the
            // KIND values in the rows added above.
            FieldInfo[] fields =
            {
                new FieldInfo("NAME", "名称", FieldType.String),
                new FieldInfo("KIND", "种类", FieldType.String) { Items = kinds },
                new FieldInfo("AMOUNT", "金额", FieldType.Numeric) { MaxValue = 10000, CustomFormat = "0.00" },
            };

            Form form = new Form { Text = "Enterprise example", Size = new Size(1000, 640) };

            CoreUltraGrid grid = new CoreUltraGrid { Dock = DockStyle.Fill, GridCaption = "订单", IsShowInfoPanel = true };
            grid.DataMember = "ORDERS";
            grid.DataSource = source;

            SearchControl search = new SearchControl { Dock = DockStyle.Top, Height = 70, ShowSearch = true, SearchFields = fields };
            search.ReLoadUI();
            // Writes the output SQL, two spaces, then each parameter as key=value, separated by ",
            // ".
            search.OnSearch += (sender, e) => grid.StateInfo = e.OutSQL + "  " + string.Join(", ", e.Parameters.Select(p => p.Key + "=" + p.Value));

            EditControl edit = new EditControl { Dock = DockStyle.Top, Height = 120, RowControls = 1, EidtFields = fields };
            edit.ReLoadUI();
            edit.AddDataSource("ORDERS", source);

            Panel diagram = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
            // No diagram state is kept. Each repaint builds and draws new elements.
            diagram.Paint += (sender, e) => DrawDiagram(e.Graphics);

            Panel side = new Panel { Dock = DockStyle.Right, Width = 360 };
            side.Controls.Add(diagram);
            // Docking runs from the last control added, so the edit panel takes the top and the
            // diagram fills what is left.
            side.Controls.Add(edit);

            form.Controls.Add(grid);
            form.Controls.Add(side);
            // Added last, the search panel docks first and spans the full width. The side panel
            // then takes the right, and the grid fills the rest.
            form.Controls.Add(search);
            Application.Run(form);
        }

        /// <summary>
        /// A shape with a port, a group and a block line, each drawn at its own location.
        /// </summary>
        private static void DrawDiagram(Graphics graphics)
        {
            Render render = new Render();
            Shape shape = new Shape { Bounds = new RectangleF(20, 20, 120, 60), BackColor = Color.LightSteelBlue };
            Port port = new Port(shape) { Bounds = new RectangleF(134, 44, 12, 12), BackColor = Color.Orange };
            Group group = new Group { Bounds = new RectangleF(190, 20, 140, 90), BackColor = Color.Beige };
            BlockLine line = new BlockLine();
            line.Points.Add(new PointF(40, 150));
            line.Points.Add(new PointF(240, 230));

            // The shape and its port are both drawn with the origin at the shape's location.
            DrawAt(graphics, shape.Location, render, shape, port);
            DrawAt(graphics, group.Location, render, group);
            // Moves the origin to the line's first point, (40, 150).
            graphics.TranslateTransform(40, 150);
            graphics.FillPath(Brushes.SeaGreen, line.GetBlockPath());
            graphics.ResetTransform();
        }

        /// <summary>
        /// GetRenderer walks each element's base types for a registered renderer and throws
        /// RenderException if none is found.
        /// </summary>
        private static void DrawAt(Graphics graphics, PointF origin, Render render, params Solid[] elements)
        {
            graphics.TranslateTransform(origin.X, origin.Y);
            foreach (Solid element in elements)
                render.GetRenderer(element).RenderElement(element, graphics, render);
            // Without this reset, the next translation would add onto this one.
            graphics.ResetTransform();
        }
    }
}
