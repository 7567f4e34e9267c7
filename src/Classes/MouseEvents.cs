using System.Drawing;
using System.Windows.Forms;

namespace Password.Classes
{
    /// <summary>
    /// Drags a borderless form: the form's mouse handlers pass their events here and move the
    /// form to Location while isMouseDown is set.
    /// </summary>
    class MouseEvents
    {
        public bool isMouseDown = false;
        public Point Location;

        /// <summary>
        /// Where the cursor grabbed the dragged control, in that control's coordinates.
        /// </summary>
        private Point GrabPoint;

        public void MouseDown_Event(MouseEventArgs e)
        {
            GrabPoint = e.Location;
            isMouseDown = true;
        }

        /// <summary>
        /// Location becomes the screen point that keeps the grab point under the cursor.
        /// </summary>
        public void MouseMove_Event(MouseEventArgs e)
        {
            Location = new Point(Control.MousePosition.X - GrabPoint.X, Control.MousePosition.Y - GrabPoint.Y);
        }

        public void MouseUp_Event(MouseEventArgs e)
        {
            isMouseDown = false;
        }
    }
}
