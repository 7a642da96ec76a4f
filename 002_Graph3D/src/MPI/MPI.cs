/*
 * Exposes MPI message-passing calls from the native mpich.dll library to C# as static methods of
 * one class, together with the integer constants those calls take as communicator, datatype,
 * operation and error values. Communicators, groups, requests, datatypes, operations and error
 * handlers are plain int handles, so any call that creates or frees one writes the new value back
 * through a ref parameter. Buffers are raw void* pointers, so callers work in unsafe code and must
 * keep managed memory fixed while the native side uses it. MPI_Init must come before the other
 * calls and MPI_Finalize after them. Three managed wrappers adapt calls whose native shape differs
 * from the public signature.
 */
using System.Runtime.InteropServices;
namespace MPI
{
	[fv]
	public class MPI
	{
		/// <summary>
		/// Results that MPI_Group_compare and MPI_Comm_compare write to res. MPI_IDENT shares the
		/// value 0 with MPI_SUCCESS and with every null handle, so a zero is only meaningful next
		/// to the call that produced it.
		/// </summary>
		public const int MPI_IDENT=0;
		public const int MPI_CONGRUENT=1;
		public const int MPI_SIMILAR=2;
		public const int MPI_UNEQUAL=3;

		/// <summary>
		/// Predefined communicator handles. WORLD spans every started process and SELF only the
		/// caller. These ints go unchanged to the native calls, so they must match the numbers the
		/// native library expects.
		/// </summary>
		public const int MPI_COMM_WORLD=91;
		public const int MPI_COMM_SELF=92;

		public const int MPI_GROUP_EMPTY=90;
		public const int MPI_TAG_UB=81;              /* largest value for (user) MPI_TAG */
		public const int MPI_HOST=83;                /* where does one find the "host" process? */
		public const int MPI_IO=85;                  /* where can I perform I/O? */
		public const int MPI_WTIME_IS_GLOBAL=87;     /* is MPI_Wtime global across processes? */

		/// <summary>
		/// The processor-name wrapper stackallocs exactly MPI_MAX_PROCESSOR_NAME bytes, and the
		/// caller's name buffer must hold that many chars. MPI_Error_string output needs room for
		/// MPI_MAX_ERROR_STRING.
		/// </summary>
		public const int MPI_MAX_PROCESSOR_NAME=256;
		public const int MPI_MAX_ERROR_STRING=512;
		public const int MPI_MAX_NAME_STRING=63;
		/// <summary>
		/// Both names share -32766. Passing it as the color to MPI_Comm_split leaves the caller out
		/// of every new communicator.
		/// </summary>
		public const int MPI_UNDEFINED=-32766;
		public const int MPI_UNDEFINED_RANK=-32766;
		public const int MPI_BSEND_OVERHEAD=512;
		/// <summary>
		/// Values that MPI_Topo_test writes to its status argument.
		/// </summary>
		public const int MPI_GRAPH=1;
		public const int MPI_CART=2;


		/// <summary>
		/// PROC_NULL and ANY_TAG are both -1 but go into different parameters: a rank and a tag.
		/// ANY_SOURCE is for receive and probe source arguments only.
		/// </summary>
		public const int MPI_PROC_NULL=-1;
		public const int MPI_ANY_SOURCE=-2;
		public const int MPI_ROOT=-3;
		public const int MPI_ANY_TAG=-1;
		/// <summary>
		/// Datatype handles. Count arguments count elements of the datatype, not bytes, so count 4
		/// with MPI_DOUBLE moves four doubles.
		/// </summary>
		public const int MPI_CHAR=1;
		public const int MPI_UNSIGNED_CHAR=2;
		public const int MPI_BYTE=3;
		public const int MPI_SHORT=4;
		public const int MPI_UNSIGNED_SHORT=5;
		public const int MPI_INT=6;
		public const int MPI_UNSIGNED=7;
		public const int MPI_LONG=8;
		public const int MPI_UNSIGNED_LONG=9;
		public const int MPI_FLOAT=10;
		public const int MPI_DOUBLE=11;
		public const int MPI_LONG_DOUBLE=12;
		public const int MPI_LONG_LONG_INT=13;
		/// <summary>
		/// Alias of MPI_LONG_LONG_INT, with the same handle 13.
		/// </summary>
		public const int MPI_LONG_LONG=13;
		public const int MPI_PACKED=14;
		public const int MPI_LB=15;
		public const int MPI_UB=16;


		/// <summary>
		/// Value-and-index pair types, which are the operand types that MPI_MINLOC and MPI_MAXLOC
		/// work on.
		/// </summary>
		public const int MPI_FLOAT_INT=17;
		public const int MPI_DOUBLE_INT=18;
		public const int MPI_LONG_INT=19;
		public const int MPI_SHORT_INT=20;
		public const int MPI_2INT=21;
		public const int MPI_LONG_DOUBLE_INT=22;


		/// <summary>
		/// Reduction operation handles, passed as the op argument of MPI_Reduce, MPI_Allreduce and
		/// MPI_Scan, or replaced by a handle from MPI_Op_create.
		/// </summary>
		public const int MPI_MAX=100;
		public const int MPI_MIN=101;
		public const int MPI_SUM=102;
		public const int MPI_PROD=103;
		public const int MPI_LAND=104;
		public const int MPI_BAND=105;
		public const int MPI_LOR=106;
		public const int MPI_BOR=107;
		public const int MPI_LXOR=108;
		public const int MPI_BXOR=109;
		public const int MPI_MINLOC=110;
		public const int MPI_MAXLOC=111;

		/// <summary>
		/// All null handles are 0, so a freed or never-set handle variable compares equal to any of
		/// them.
		/// </summary>
		public const int MPI_COMM_NULL=0;
		public const int MPI_OP_NULL=0;
		public const int MPI_GROUP_NULL=0;
		public const int MPI_DATATYPE_NULL=0;
		public const int MPI_REQUEST_NULL=0;

		/// <summary>
		/// Has no initializer, so as a static pointer field it holds the null pointer.
		/// </summary>
		public static readonly unsafe void* MPI_BOTTOM;
		/// <summary>
		/// Error handler handles for MPI_Errhandler_set. Under ERRORS_RETURN, failures come back as
		/// the return codes below instead of ending the program.
		/// </summary>
		public const int MPI_ERRORS_ARE_FATAL=119;
		public const int MPI_ERRORS_RETURN=120;

		/// <summary>
		/// Return codes of every native call. The numbers are not in declaration order, so compare
		/// with the named constants rather than with ranges.
		/// </summary>
		public const int MPI_SUCCESS=0;
		public const int MPI_ERR_BUFFER=1;
		public const int MPI_ERR_COUNT=2;
		public const int MPI_ERR_TYPE=3;
		public const int MPI_ERR_TAG=4;
		public const int MPI_ERR_COMM=5;
		public const int MPI_ERR_RANK=6;
		public const int MPI_ERR_ROOT=7;
		public const int MPI_ERR_TRUNCATE=14;
		public const int MPI_ERR_GROUP=8;
		public const int MPI_ERR_OP=9;
		public const int MPI_ERR_REQUEST=19;
		public const int MPI_ERR_TOPOLOGY=10;
		public const int MPI_ERR_DIMS=11;
		public const int MPI_ERR_ARG=12;
		public const int MPI_ERR_OTHER=15;

		public const int MPI_ERR_UNKNOWN=13;
		public const int MPI_ERR_INTERN=16;
		public const int MPI_ERR_IN_STATUS=17;
		public const int MPI_ERR_PENDING=18;

		public const int MPI_ERR_FILE=27;
		public const int MPI_ERR_ACCESS=20;
		public const int MPI_ERR_AMODE=21;
		public const int MPI_ERR_BAD_FILE=22;
		public const int MPI_ERR_FILE_EXISTS=25;
		public const int MPI_ERR_FILE_IN_USE=26;
		public const int MPI_ERR_NO_SPACE=36;
		public const int MPI_ERR_NO_SUCH_FILE=37;
		public const int MPI_ERR_IO=32;
		public const int MPI_ERR_READ_ONLY=40;
		public const int MPI_ERR_CONVERSION=23;
		public const int MPI_ERR_DUP_DATAREP=24;
		public const int MPI_ERR_UNSUPPORTED_DATAREP=43;
		public const int MPI_ERR_INFO=28;
		public const int MPI_ERR_INFO_KEY=29;
		public const int MPI_ERR_INFO_VALUE=30;
		public const int MPI_ERR_INFO_NOKEY=31;
		public const int MPI_ERR_NAME=33;
		public const int MPI_ERR_NO_MEM=34;
		public const int MPI_ERR_NOT_SAME=35;
		public const int MPI_ERR_PORT=38;
		public const int MPI_ERR_QUOTA=39;
		public const int MPI_ERR_SERVICE=41;
		public const int MPI_ERR_SPAWN=42;
		public const int MPI_ERR_UNSUPPORTED_OPERATION=44;
		public const int MPI_ERR_WIN=45;
		/// <summary>
		/// Upper bound for error codes. MPI_Error_class maps any code up to it to one of the
		/// classes above.
		/// </summary>
		public const int MPI_ERR_LASTCODE=0x3fffffff;

		/// <summary>
		/// argc and argv are passed by reference so the native call receives their addresses and
		/// can read or rewrite the command line. This must run before any other MPI call.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Init(ref int argc, ref char* *argv);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Finalize();
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_size(int comm,ref int size);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_rank(int comm, ref int rank );
		/// <summary>
		/// Wall-clock seconds. Elapsed time is the difference of two calls, measured to within
		/// MPI_Wtick.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static double MPI_Wtime();
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static double MPI_Wtick();
		/// <summary>
		/// Lets callers receive the name as UTF-16 chars although the native function writes 8-bit
		/// chars. It fills a stack buffer through the private entry point and then widens each byte
		/// into name. len and the return code pass through unchanged.
		/// </summary>
		public static unsafe int MPI_Get_processor_name(char* name, ref int len)
		{
			// stackalloc memory is released when the method returns, so the name must be copied
			// out before returning.
			sbyte* buf = stackalloc sbyte[MPI_MAX_PROCESSOR_NAME];
			int result = MPI_Get_processor_name_ansi(buf, ref len);
			for (int i = 0; i < MPI_MAX_PROCESSOR_NAME; i++)
			{
				// Going through byte keeps high values positive. For example, sbyte -23 becomes
				// byte 233 and then char U+00E9, where a direct cast would sign-extend.
				name[i] = (char)(byte)buf[i];
				// The test follows the copy, so the terminating zero reaches name as well. If no
				// zero occurs within 256 bytes, all 256 are copied with no terminator.
				if (buf[i] == 0) break;
			}
			return result;
		}
		/// <summary>
		/// EntryPoint binds the native function under a private name, so the public name can belong
		/// to the managed wrapper above.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi,EntryPoint="MPI_Get_processor_name")]
		private extern static unsafe int MPI_Get_processor_name_ansi(sbyte* name, ref int len);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Initialized(ref int flag);
		/// <summary>
		/// Blocking sends of count elements of datatype to rank dest. Send, Bsend, Ssend and Rsend
		/// differ only in completion mode and share one signature.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Send(void *buf, int count, int datatype, int dest, 
			int msgtag, int comm );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Bsend(void *buf, int count, int datatype, int dest, 
			int msgtag, int comm );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Ssend(void *buf, int count, int datatype, int dest, 
			int msgtag, int comm );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Rsend(void *buf, int count, int datatype, int dest, 
			int msgtag, int comm );
		/// <summary>
		/// Blocks until a matching message arrives. status then records source, tag and size, which
		/// MPI_Get_count and MPI_Get_elements read.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Recv(void *buf, int count, int datatype, int source,
			int msgtag, int comm, ref MPI_Status status );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Get_count(ref MPI_Status status, int datatype, ref int count); 
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Probe(int source, int msgtag, int comm, ref MPI_Status status); 
		/// <summary>
		/// A buffer must be attached before MPI_Bsend or MPI_Ibsend. It has to be large enough for
		/// the pending messages plus MPI_BSEND_OVERHEAD each. Detach waits for the buffered sends
		/// to leave.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Buffer_attach(void *buf, int size); 
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Buffer_detach(void *buf, ref int size); 
		/// <summary>
		/// Nonblocking calls return at once with a request handle. The buffer must stay fixed and
		/// untouched until MPI_Wait, or an MPI_Test that sets flag, completes the request.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Isend(void *buf, int count, int datatype, int dest, int msgtag, 
			int comm, ref int request );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Ibsend(void* buf, int count, int datatype, int dest, int msgtag, 
			int comm, ref int request );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Issend(void *buf, int count, int datatype, int dest, int msgtag, 
			int comm, ref int request );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Irsend(void *buf, int count, int datatype, int dest, int msgtag, 
			int comm, ref int request );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Irecv(void *buf, int count, int datatype, int source, int msgtag, 
			int comm, ref int request ); 
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Wait(ref int request, ref MPI_Status status ); 
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Test(ref int request, ref int flag, ref MPI_Status status );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Iprobe(int source, int msgtag, int comm, ref int flag, ref MPI_Status status );
		/// <summary>
		/// Persistent requests: set the request up once, run it with MPI_Start each time and
		/// complete it with Wait or Test, then release it with MPI_Request_free.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Send_init(void *buf, int count, int datatype, int dest, int msgtag, 
			int comm, ref int request);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Bsend_init(void *buf, int count, int datatype, int dest, int msgtag, 
			int comm, ref int request);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Ssend_init(void *buf, int count, int datatype, int dest, int msgtag, 
			int comm, ref int request);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Rsend_init(void *buf, int count, int datatype, int dest, int msgtag, 
			int comm, ref int request );
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Recv_init(void *buf, int count, int datatype, int source, int msgtag, 
			int comm, ref int request);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Start(ref int request); 
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Request_free(ref int request); 
		/// <summary>
		/// Sends and receives in one call, which avoids the deadlock two blocking sends facing each
		/// other can cause. The _replace form reuses buf for the incoming data.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Sendrecv( void *sbuf, int scount, int stype, int dest, int stag, void *rbuf, int 
			rcount, int rtype, int source, int rtag, int comm, ref MPI_Status status);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Sendrecv_replace(void* buf, int count, int datatype, int dest, 
			int stag, int source, int rtag, int comm, ref MPI_Status status);
		/// <summary>
		/// Collective calls: every process in comm must make the same call in the same order with
		/// the same root, or the processes block.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Barrier(int comm);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Bcast(void *buf, int count, int datatype, int root, 
			int comm);
		/// <summary>
		/// rcount is per process, not a total. With 4 processes each sending 10 ints, the root's
		/// rbuf must hold 40.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe  int MPI_Gather(void* sbuf, int scount, int stype, void* rbuf, int rcount, int rtype, 
			int root, int comm);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Scatter(void* sbuf, int scount, int stype, void* rbuf, int rcount, int rtype, 
			int root, int comm);  
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Allgather(void* sbuf, int scount, int stype, void* rbuf, int rcount, 
			int rtype, int comm); 
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Alltoall(void* sbuf, int scount, int stype, void* rbuf, int rcount, 
			int rtype, int comm);
		/// <summary>
		/// Combines count elements from every process with op. Reduce leaves the result only at
		/// root, Allreduce at every process, and Scan gives rank i the combination of ranks 0
		/// through i.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Reduce(void* sbuf, void* rbuf, int count, int datatype, int op, 
			int root, int comm);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Allreduce(void* sbuf, void* rbuf, int count, int datatype, int op, 
			int comm);    
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Scan(void* sbuf, void* rbuf, int count, int datatype, int op, 
			int comm);
		/// <summary>
		/// func is handed on by value, so the ref only lets callers pass a variable and changes
		/// nothing in it. The new operation handle comes back in op.
		/// </summary>
		public static int MPI_Op_create(ref MPI_User_function func, int commute, ref int op)
		{
			return MPI_Op_create_native(func, commute, ref op);
		}
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi,EntryPoint="MPI_Op_create")]
		private extern static int MPI_Op_create_native(MPI_User_function func, int commute, ref int op);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Op_free(ref int op);  
		/// <summary>
		/// Derived datatypes built here must pass through MPI_Type_commit before they are used in
		/// communication, and should be released with MPI_Type_free afterwards.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Type_contiguous(int count, int oldtype, ref int newtype);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Type_vector(int count, int blocklen, int stride, int oldtype, ref int newtype);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Type_hvector(int count, int blocklen, int stride, int oldtype, ref int newtype);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Type_extent(int datatype, ref int extent);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Type_size(int datatype, ref int size);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Type_commit(ref int datatype);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Type_free(ref int datatype);
		/// <summary>
		/// position is a byte offset into the packed buffer. Each Pack or Unpack advances it, so
		/// consecutive calls pack items one after another. MPI_Pack_size gives the room needed.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Pack(void* inbuf, int incount, int datatype, void* outbuf,
			int outsize, ref int position, int comm);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern unsafe static int MPI_Unpack(void* inbuf, int insize, ref int position,
			void* outbuf, int outcount, int datatype,
			int comm);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Pack_size(int incount, int datatype, int comm, ref int size);	
		/// <summary>
		/// Group handles come from MPI_Comm_group or the set operations and are freed with
		/// MPI_Group_free.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Group_size (int group, ref int size);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Group_rank (int group, ref int rank);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Group_compare(int group1, int group2, ref int res);  
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_group(int comm, ref int group);  
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Group_union( int group1, int group2, ref int newgroup );  
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Group_intersection(int group1, int group2, ref int newgroup);  
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Group_difference(int group1, int group2, ref int newgroup); 
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Group_free(ref int group); 
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_compare(int comm1, int comm2, ref int res); 
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_dup(int comm, ref int newcomm);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_create(int comm, int group, ref int newcomm);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_split(int comm, int color, int key, ref int newcomm);
		/// <summary>
		/// The native call takes the handle by reference. This wrapper passes a copy, so the
		/// caller's variable keeps its old value after the free.
		/// </summary>
		public static int MPI_Comm_free(int comm)
		{
			return MPI_Comm_free_ref(ref comm);
		}
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi,EntryPoint="MPI_Comm_free")]
		private extern static int MPI_Comm_free_ref(ref int comm);
		/// <summary>
		/// Topology queries, applicable to communicators for which MPI_Topo_test reports MPI_GRAPH
		/// or MPI_CART.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Topo_test(int comm, ref int status);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Graphdims_get(int comm, ref int nnodes, ref int nedges);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Cartdim_get(int comm, ref int ndims);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Graph_neighbors_count(int comm, int rank, ref int nneighbors);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Cart_shift(int comm,int direction, int disp, ref int rank_source, ref int rank_dest);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_test_inter(int comm, ref int flag);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_remote_size(int comm, ref int size);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Comm_remote_group(int comm, ref int group);
		/// <summary>
		/// Joins two groups through their leaders, which talk over peer_comm with tag. Merge turns
		/// the result into one intracommunicator, and high decides which side gets the higher
		/// ranks.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Intercomm_create(int local_comm, int local_leader, int peer_comm, int remote_leader,
			int tag, ref int newintercomm);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Intercomm_merge(int intercomm, int high, ref int newintracomm);
		/// <summary>
		/// Ends every process in comm, using errorcode as the exit status where the environment
		/// supports it.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Abort(int comm, int errorcode);
		/// <summary>
		/// Gives the address of location as an int for use as a displacement, for example with
		/// MPI_BOTTOM as the buffer.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Address(void* location, ref int address);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Cancel(ref int request);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Get_elements(ref MPI_Status status, int datatype, ref int count);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Test_cancelled(ref MPI_Status status, ref int flag);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Type_lb(int datatype, ref int displacement);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Type_ub(int datatype, ref int displacement);
		/// <summary>
		/// Custom handlers are created here, attached to a communicator with MPI_Errhandler_set and
		/// released with MPI_Errhandler_free.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Errhandler_create(MPI_Handler_function errfunction, ref int errhandler);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Errhandler_set(int comm, int errhandler);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Errhandler_get(int comm, ref int errhandler);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Errhandler_free(ref int errhandler);
		/// <summary>
		/// Writes the text for errcode into errstring and its length into strlen. MPI_Error_class
		/// reduces a code to its error class.
		/// </summary>
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static unsafe int MPI_Error_string(int errcode,char* errstring, ref int strlen);
		[DllImport(@"mpich.dll",CharSet=CharSet.Ansi)]
		public extern static int MPI_Error_class(int errcode, ref int errclass);
	}

}
