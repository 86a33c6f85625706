// Stand-in for the PropertyGridEx control, which no registry serves: the framework's PropertyGrid,
// handing out its own tool strip and help labels as the properties PropertyGridEx adds.
namespace PropertyGridEx
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class PropertyGridEx : PropertyGrid
    {
        private readonly Panel _helpPanel;

        /// <summary>
        /// The help labels are found once, by name, because the designer code clears their names.
        /// </summary>
        public PropertyGridEx()
        {
            ToolStrip = Controls.OfType<ToolStrip>().First();
            _helpPanel = Controls.OfType<Panel>().First(p => p.Controls.OfType<Label>().Any());
            var labels = _helpPanel.Controls.OfType<Label>().ToList();
            DocCommentTitle = labels.First(l => l.Name == "help_title_label");
            DocCommentDescription = labels.First(l => l != DocCommentTitle);
        }

        public ToolStrip ToolStrip { get; private set; }

        public Label DocCommentTitle { get; private set; }

        public Label DocCommentDescription { get; private set; }

        /// <summary>
        /// Drawn behind the help text.
        /// </summary>
        public Image DocCommentImage
        {
            get { return _helpPanel.BackgroundImage; }
            set { _helpPanel.BackgroundImage = value; }
        }
    }
}
