/*
 * Event payload that carries a note's point coordinate and its text. The constructor sets both
 * values, and they stay writable afterwards, so a handler can change them.
 */
using System;
using System.Windows;

namespace ZoomControlWPF
{
    public class NoteEventArgs : EventArgs
    {
        #region Public Constructor

        public NoteEventArgs(Point noteCoordinate, string noteText)
        {
            NoteCoordinate = noteCoordinate;
            // A null noteText is stored as given.
            NoteText = noteText;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The NoteCoordinates (X, Y)
        /// </summary>
        public Point NoteCoordinate
        {
            get { return m_NoteCoordinate; }
            set { m_NoteCoordinate = value; }
        }

        /// <summary>
        ///  the current note text.
        /// </summary>
        public string NoteText
        {
            get { return m_NoteText; }
            set { m_NoteText = value; }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// The constructor always replaces the initial origin and empty text.
        /// </summary>
        private Point m_NoteCoordinate = new Point(0.0, 0.0);
        private string m_NoteText = "";
        #endregion

    }
}
