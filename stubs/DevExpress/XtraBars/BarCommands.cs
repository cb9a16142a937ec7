// Stand-in for DevExpress (not served by any registry): what the rich-edit and PDF bar
// controllers share: items that run a command on the controller's control.
using System;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.XtraBars
{
    interface ICommandItem<T> where T : class
    {
        void Bind(BarController<T> controller);
        void Update(T control);
    }

    /// <summary>Binds command items to a control and refreshes their state after each command.</summary>
    public class BarController<T> : Component, ISupportInitialize where T : class
    {
        T _control;

        public ComponentList<BarItem> BarItems { get; }

        public T Control
        {
            get { return _control; }
            set
            {
                var old = _control;
                _control = value;
                OnControlChanged(old);
                UpdateItems();
            }
        }

        public BarController()
        {
            BarItems = new ComponentList<BarItem>(i => (i as ICommandItem<T>)?.Bind(this));
        }

        protected virtual void OnControlChanged(T old)
        {
        }

        protected void UpdateItems()
        {
            if (_control == null) return;
            foreach (var item in BarItems.OfType<ICommandItem<T>>()) item.Update(_control);
        }

        internal void Run(Action<T> command)
        {
            if (_control == null || command == null) return;
            if (Takes(command))
                command(_control);
            UpdateItems();
        }

        /// <summary>Whether the control, in its present state, lets the command run.</summary>
        protected virtual bool Takes(Action<T> command)
        {
            return true;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A button running its command; without one it is a plain item.</summary>
    public class CommandButtonItem<T> : BarButtonItem, ICommandItem<T> where T : class
    {
        readonly Action<T> _command;
        BarController<T> _controller;

        internal CommandButtonItem(string caption, Action<T> command = null)
        {
            Caption = caption;
            _command = command;
        }

        protected override void OnClick(BarItemLink link)
        {
            _controller?.Run(_command);
            base.OnClick(link);
        }

        void ICommandItem<T>.Bind(BarController<T> controller)
        {
            _controller = controller;
        }

        void ICommandItem<T>.Update(T control)
        {
        }
    }

    /// <summary>A toggle whose checked state is read back from the control.</summary>
    public class CommandCheckItem<T> : BarCheckItem, ICommandItem<T> where T : class
    {
        readonly Action<T> _command;
        readonly Func<T, bool> _state;
        BarController<T> _controller;

        internal CommandCheckItem(string caption, Action<T> command, Func<T, bool> state)
        {
            Caption = caption;
            _command = command;
            _state = state;
        }

        internal override void Toggle()
        {
            _controller?.Run(_command);
        }

        void ICommandItem<T>.Bind(BarController<T> controller)
        {
            _controller = controller;
        }

        void ICommandItem<T>.Update(T control)
        {
            Checked = _state(control);
        }
    }
}
