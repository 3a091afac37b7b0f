namespace IXRARIO.Expert.Remote
{
    using System;

    /// <summary>
    /// A bindable condition (Enabled, Visible) evaluated each time it is read.
    /// </summary>
    class ConditionalPropertyChanged : GeneratorPropertyChanged<Boolean>
    {
        public ConditionalPropertyChanged(Func<Boolean> condition)
            : base(condition)
        {
        }
    }
}
