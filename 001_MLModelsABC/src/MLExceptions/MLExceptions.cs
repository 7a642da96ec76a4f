/*
 * Defines the library's exception hierarchy: MLException derives from Exception, and
 * MLNotFittedException and MLDimensionException derive from MLException, so one catch of
 * MLException handles both. Each class offers the four usual Exception constructor shapes and
 * passes every argument straight to its base.
 */
using System;
using System.Runtime.Serialization;
using MLExceptions;
using PABCSystem;

//code
namespace MLExceptions
{
    /// <summary>
    /// Базовое исключение для библиотеки машинного обучения
    /// </summary>
    public class MLException : Exception
    {
        public MLException(string message) : base(message)
        {
        }
        /// <summary>
        /// The parameterless constructor sets no message of its own, so Message is whatever
        /// Exception supplies by default.
        /// </summary>
        public MLException()
        {
        }
        public MLException(string message, Exception innerException) : base(message, innerException)
        {
        }
        /// <summary>
        /// Serialization constructor that rebuilds the exception from SerializationInfo; being
        /// protected internal, subclasses can chain to it and code in the same assembly can call
        /// it.
        /// </summary>
        protected internal MLException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
    /// <summary>
    /// Исключение, возникающее при попытке использования модели до её обучения
    /// </summary>
    public class MLNotFittedException : MLException
    {
        public MLNotFittedException(string message) : base(message)
        {
        }
        public MLNotFittedException()
        {
        }
        public MLNotFittedException(string message, Exception innerException) : base(message, innerException)
        {
        }
        protected internal MLNotFittedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
    /// <summary>
    /// Исключение, связанное с несовместимостью размерностей векторов и матриц
    /// </summary>
    public class MLDimensionException : MLException
    {
        public MLDimensionException(string message) : base(message)
        {
        }
        public MLDimensionException()
        {
        }
        public MLDimensionException(string message, Exception innerException) : base(message, innerException)
        {
        }
        protected internal MLDimensionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
//end
