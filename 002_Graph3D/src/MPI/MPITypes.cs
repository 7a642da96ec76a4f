using System;

namespace MPI
{
	/// <summary>
	/// Marks the unit class of the bindings.
	/// </summary>
	public class fvAttribute : Attribute
	{
	}

	/// <summary>
	/// A receive's status in the MPICH1 layout: five ints.
	/// </summary>
	public struct MPI_Status
	{
		public int count;
		public int MPI_SOURCE;
		public int MPI_TAG;
		public int MPI_ERROR;
		public int private_count;
	}

	/// <summary>
	/// A user reduction: combines len elements of invec into inoutvec.
	/// </summary>
	public unsafe delegate void MPI_User_function(void* invec, void* inoutvec, ref int len, ref int datatype);

	/// <summary>
	/// An error handler: gets the communicator and the error code.
	/// </summary>
	public delegate void MPI_Handler_function(ref int comm, ref int errcode);
}
