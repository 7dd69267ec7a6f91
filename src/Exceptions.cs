using System;

namespace MideVio.Neo.Optimization.Exceptions
{
	/// <summary>
	/// Kinds of known optimizer errors.
	/// </summary>
	public enum OptimizationExceptionType
	{
		ModelMissing
	}

	/// <summary>
	/// Known optimizer error of a given type.
	/// </summary>
	public class OptimizationException : Exception
	{
		private OptimizationExceptionType type;

		public OptimizationException(OptimizationExceptionType type, string message) : base(message)
		{
			this.type = type;
		}

		public OptimizationExceptionType Type
		{
			get {return type;}
		}
	}

	/// <summary>
	/// Thrown when the times of two shifts overlap.
	/// </summary>
	public class TimeOverlapException : Exception
	{
		public TimeOverlapException(string message) : base(message)
		{
		}
	}
}
