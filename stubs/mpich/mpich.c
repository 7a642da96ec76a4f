/*
 * Stand-in for the MPICH1 library "mpich.dll" that 002's MPI bindings call: a single process
 * (rank 0, size 1) with the MPICH1 handle values the bindings use (MPI_COMM_WORLD = 91,
 * MPI_INT = 6, MPI_SUM = 102, ...). It holds only the calls of the README's MPI example:
 * init, rank, size, send and receive to self (messages are queued in order), reduce, finalize.
 * Built by 002_Graph3D/MPI.csproj with gcc into a shared library named mpich.dll.
 */
#include <stdlib.h>
#include <string.h>

#define MPI_SUCCESS 0
#define MPI_ERR_BUFFER 1
#define MPI_ERR_COUNT 2
#define MPI_ERR_TYPE 3
#define MPI_ERR_TAG 4
#define MPI_ERR_COMM 5
#define MPI_ERR_RANK 6
#define MPI_ERR_OTHER 15
#define MPI_ERR_TRUNCATE 14
#define MPI_COMM_WORLD 91
#define MPI_COMM_SELF 92
#define MPI_ANY_SOURCE (-2)
#define MPI_ANY_TAG (-1)

typedef struct { int count; int MPI_SOURCE; int MPI_TAG; int MPI_ERROR; int private_count; } MPI_Status;

typedef struct message { int tag; int datatype; int bytes; struct message *next; char data[]; } message;

static int initialized;
static message *queue_head, *queue_tail;

/* Bytes of one element of the MPICH1 basic types; 0 for an unknown type. */
static int type_size(int datatype)
{
    switch (datatype) {
    case 1: case 2: case 3: return 1;        /* MPI_CHAR, MPI_UNSIGNED_CHAR, MPI_BYTE */
    case 4: case 5: return sizeof(short);    /* MPI_SHORT, MPI_UNSIGNED_SHORT */
    case 6: case 7: return sizeof(int);      /* MPI_INT, MPI_UNSIGNED */
    case 8: case 9: return 4;                /* MPI_LONG, MPI_UNSIGNED_LONG: 32-bit on the bindings' side */
    case 10: return sizeof(float);           /* MPI_FLOAT */
    case 11: return sizeof(double);          /* MPI_DOUBLE */
    case 13: return sizeof(long long);       /* MPI_LONG_LONG */
    default: return 0;
    }
}

static int check_comm(int comm)
{
    return comm == MPI_COMM_WORLD || comm == MPI_COMM_SELF ? MPI_SUCCESS : MPI_ERR_COMM;
}

int MPI_Init(int *argc, void ***argv)
{
    (void)argc; (void)argv;
    initialized = 1;
    return MPI_SUCCESS;
}

int MPI_Initialized(int *flag)
{
    *flag = initialized;
    return MPI_SUCCESS;
}

int MPI_Finalize(void)
{
    while (queue_head) {
        message *m = queue_head;
        queue_head = m->next;
        free(m);
    }
    queue_tail = NULL;
    initialized = 0;
    return MPI_SUCCESS;
}

int MPI_Comm_size(int comm, int *size)
{
    if (check_comm(comm)) return MPI_ERR_COMM;
    *size = 1;
    return MPI_SUCCESS;
}

int MPI_Comm_rank(int comm, int *rank)
{
    if (check_comm(comm)) return MPI_ERR_COMM;
    *rank = 0;
    return MPI_SUCCESS;
}

int MPI_Send(void *buf, int count, int datatype, int dest, int tag, int comm)
{
    int size = type_size(datatype);
    if (check_comm(comm)) return MPI_ERR_COMM;
    if (size == 0) return MPI_ERR_TYPE;
    if (count < 0) return MPI_ERR_COUNT;
    if (dest != 0) return MPI_ERR_RANK;
    if (tag < 0) return MPI_ERR_TAG;
    message *m = malloc(sizeof(message) + (size_t)count * size);
    if (!m) return MPI_ERR_OTHER;
    m->tag = tag;
    m->datatype = datatype;
    m->bytes = count * size;
    m->next = NULL;
    memcpy(m->data, buf, (size_t)m->bytes);
    if (queue_tail) queue_tail->next = m; else queue_head = m;
    queue_tail = m;
    return MPI_SUCCESS;
}

int MPI_Recv(void *buf, int count, int datatype, int source, int tag, int comm, MPI_Status *status)
{
    int size = type_size(datatype);
    message *m, *prev = NULL;
    if (check_comm(comm)) return MPI_ERR_COMM;
    if (size == 0) return MPI_ERR_TYPE;
    if (source != 0 && source != MPI_ANY_SOURCE) return MPI_ERR_RANK;
    for (m = queue_head; m; prev = m, m = m->next)
        if (tag == MPI_ANY_TAG || m->tag == tag) break;
    /* One process: a receive with no matching message would wait for ever. */
    if (!m) return MPI_ERR_OTHER;
    if (prev) prev->next = m->next; else queue_head = m->next;
    if (queue_tail == m) queue_tail = prev;
    int err = m->bytes > count * size ? MPI_ERR_TRUNCATE : MPI_SUCCESS;
    int bytes = err ? count * size : m->bytes;
    memcpy(buf, m->data, (size_t)bytes);
    if (status) {
        status->count = bytes;
        status->MPI_SOURCE = 0;
        status->MPI_TAG = m->tag;
        status->MPI_ERROR = err;
    }
    free(m);
    return err;
}

int MPI_Get_count(MPI_Status *status, int datatype, int *count)
{
    int size = type_size(datatype);
    if (size == 0) return MPI_ERR_TYPE;
    *count = status->count / size;
    return MPI_SUCCESS;
}

/* With one process the reduction over all ranks is the root's own data, whatever the operation. */
int MPI_Reduce(void *sbuf, void *rbuf, int count, int datatype, int op, int root, int comm)
{
    int size = type_size(datatype);
    (void)op;
    if (check_comm(comm)) return MPI_ERR_COMM;
    if (size == 0) return MPI_ERR_TYPE;
    if (root != 0) return MPI_ERR_RANK;
    memmove(rbuf, sbuf, (size_t)count * size);
    return MPI_SUCCESS;
}
