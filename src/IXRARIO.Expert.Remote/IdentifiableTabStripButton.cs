/*
 * Tab strip button that carries a Guid identity fixed in its constructor; Browsable(false) keeps
 * ControlID out of property-grid browsing.
 */
using System;
using System.ComponentModel;
using  System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    public class IdentifiableTabStripButton : TabStripButton
    {
        /// <summary>
        /// Starts as Guid.Empty, but the only constructor always replaces it with its argument.
        /// </summary>
        private Guid controlID_ = Guid.Empty;
        public IdentifiableTabStripButton(Guid controlID)
        {
            this.controlID_ = controlID;
        }

        [Browsable(false)]
        public Guid ControlID { get { return this.controlID_; } }
    }
}
