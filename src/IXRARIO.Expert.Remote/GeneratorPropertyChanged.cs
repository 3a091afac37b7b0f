namespace IXRARIO.Expert.Remote
{
    using System;

    /// <summary>
    /// A bindable Value computed by a function each time it is read; ResetProperty tells the bindings to read it again.
    /// </summary>
    class GeneratorPropertyChanged<T> : ReadOnlyNotifyPropertyChanged<T>
    {
        private Func<T> generator_ = null;

        public GeneratorPropertyChanged(Func<T> generator)
        {
            generator_ = generator;
        }

        public T Value
        {
            get { return GetPropertyValue(); }
        }

        protected override String GetPropertyName()
        {
            return "Value";
        }

        public override T GetPropertyValue()
        {
            return generator_();
        }

        public override void ResetProperty()
        {
            OnPropertyChanged(GetPropertyName());
        }
    }
}
