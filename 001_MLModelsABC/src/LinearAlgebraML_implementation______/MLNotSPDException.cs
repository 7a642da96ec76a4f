/*
 * Signals that a matrix is not symmetric positive definite, using its own type derived from
 * MLException so that callers can catch this case apart from other library errors.
 */
using System;
using System.Numerics;
using PABCSystem;
using MLExceptions;

namespace LinearAlgebraML_implementation______
{
    /// <summary>
    /// Исключение, сообщающее, что матрица не является симметричной положительно определённой (SPD).
    /// </summary>
    public class MLNotSPDException : MLExceptions.MLException
    {
        public void Init()
        {
        }

        /// <summary>
        /// Each constructor passes its arguments to the matching MLException constructor and then
        /// calls the empty Init hook.
        /// </summary>
        public MLNotSPDException(string message) : base(message)
        {
            Init();
        }

        public MLNotSPDException() : base()
        {
            Init();
        }

        public MLNotSPDException(string message, System.Exception innerException) : base(message, innerException)
        {
            Init();
        }

        protected internal MLNotSPDException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            Init();
        }
    }
}
