using System.Windows;
using System.Windows.Controls;
using CDRDATADBLib;

namespace ZoomControlWPF
{
    public partial class NoteControl : UserControl
    {
        /// <summary>
        /// The note item this control was created from; it may be null when the second constructor
        /// is used.
        /// </summary>
        public ICDRNoteItem NoteItem;

        public double m_xPos;
        public double m_yPos;
        
        /// <summary>
        /// The position and text are copied once from the note, so later changes to the note item
        /// are not shown.
        /// </summary>
        public NoteControl(ICDRNoteItem note, string number)
        {
            InitializeComponent();
            NoteItem = note;
            NoteNumber = number;
            // Setting the dependency properties after InitializeComponent lets bindings in the
            // control's markup pick up these values.
            NoteText = note.NoteText;
            m_xPos = note.XCoord;
            m_yPos = note.YCoord;
        }
        /// <summary>
        /// Position and text are taken from the arguments, not from the note item, so the two can
        /// differ.
        /// </summary>
        public NoteControl(double xPos, double yPos, string noteNumber, string noteText, ICDRNoteItem note)
        {
            InitializeComponent();
            NoteNumber = noteNumber;
            NoteText = noteText;
            m_xPos = xPos;
            m_yPos = yPos;
            NoteItem = note;
        }

        #region Public Properties

        /// <summary>
        /// The number displayed in the note.
        /// </summary>
        public string NoteNumber
        {
            get { return (string)GetValue(NoteNumberProperty); }
            set { SetValue(NoteNumberProperty, value); }
        }

        /// <summary>
        /// The text displayed in the note.
        /// </summary>
        public string NoteText
        {
            get { return (string) GetValue(NoteTextProperty); }
            set { SetValue(NoteTextProperty, value); }
        }
        #endregion

        #region Dependency Properties

        // We want to create dependency properites for binding data within the control.
        /// <summary>
        /// The dependentcy property for the note number.
        /// </summary>
        public static readonly DependencyProperty NoteNumberProperty =
            DependencyProperty.Register("NoteNumber", typeof(string), typeof(NoteControl), new UIPropertyMetadata("1"));


        /// <summary>
        /// The dependentcy property for the note text.
        /// </summary>
        public static readonly DependencyProperty NoteTextProperty =
            DependencyProperty.Register("NoteText", typeof(string), typeof(NoteControl), new UIPropertyMetadata(""));

        #endregion
    }
}
