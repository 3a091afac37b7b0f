/*
 * Lets a menu item take part in Windows Forms data binding by implementing IBindableComponent, so
 * its properties can be bound to data like those of a control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
  class BindableMenuItem : ToolStripMenuItem, IBindableComponent
  {
    #region Private Datas
    private BindingContext bindingContext_ = null;
    private ControlBindingsCollection dataBindings_ = null;
    #endregion

    #region IBindableComponent Members
    [Browsable(false)]
    public BindingContext BindingContext
    {
      get
      {
        if (ReferenceEquals(bindingContext_, null))
          bindingContext_ = new BindingContext();
        return bindingContext_;
      }
      set { bindingContext_ = value; }
    }

    public ControlBindingsCollection DataBindings
    {
      get
      {
        // Created on first read and tied to this item; assigning null makes the next read build a
        // fresh, empty collection.
        if (ReferenceEquals(dataBindings_, null))
          dataBindings_ = new ControlBindingsCollection(this);
        return dataBindings_;
      }
      set { dataBindings_ = value; }
    }
    #endregion
  }
}
