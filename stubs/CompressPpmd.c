/*
 * Stand-in for the native CompressPpmd.dll that PpmdCompressor calls: it is not to be had here.
 * It exports the same two entry points, EncodeData and DecodeData, and does real PPMd variant I
 * compression by handing on to Debian's python3-ppmd (Ppmd8Encoder / Ppmd8Decoder) through an
 * embedded Python. Its own stream is the original length (8 bytes, little-endian) followed by the
 * PPMd data, since the decoder needs that length. Mono loads it as libCompressPpmd.so.
 */
#define PY_SSIZE_T_CLEAN
#include <Python.h>
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

typedef void (*GetData)(void *data, int *size);
typedef void (*SetData)(void *data, int size);

static const char script[] =
	"import io, ppmd\n"
	"MEM_SIZE = 16 << 20\n"
	"def encode(data, order, restore):\n"
	"    out = io.BytesIO()\n"
	"    encoder = ppmd.Ppmd8Encoder(out, order, MEM_SIZE, restore)\n"
	"    encoder.encode(data)\n"
	"    encoder.flush()\n"
	"    encoder.close()\n"
	"    return len(data).to_bytes(8, 'little') + out.getvalue()\n"
	"def decode(data, order, restore):\n"
	"    decoder = ppmd.Ppmd8Decoder(io.BytesIO(data[8:]), order, MEM_SIZE, restore)\n"
	"    out = decoder.decode(int.from_bytes(data[:8], 'little'))\n"
	"    decoder.close()\n"
	"    return out\n";

static PyObject *functions;

/* Starts Python once; afterwards each call takes the interpreter lock for itself. */
static void start_python(void)
{
	if (functions != NULL)
		return;
	/* Python's extension modules take their symbols from the global namespace. */
	dlopen(PYTHON_LIBRARY, RTLD_NOW | RTLD_GLOBAL);
	Py_InitializeEx(0);
	functions = PyDict_New();
	PyDict_SetItemString(functions, "__builtins__", PyEval_GetBuiltins());
	PyObject *result = PyRun_String(script, Py_file_input, functions, functions);
	if (result == NULL)
		PyErr_Print();
	Py_XDECREF(result);
	PyEval_SaveThread();
}

static void transform(const char *name, GetData get, SetData set, int maxOrder, int method)
{
	size_t length = 0, capacity = 65536;
	char *input = malloc(capacity);
	for (;;) {
		int size = 65536;
		if (length + size > capacity)
			input = realloc(input, capacity *= 2);
		get(input + length, &size);
		if (size <= 0)
			break;
		length += size;
	}

	start_python();
	PyGILState_STATE state = PyGILState_Ensure();
	PyObject *output = PyObject_CallFunction(PyDict_GetItemString(functions, name), "y#ii",
		input, (Py_ssize_t)length, maxOrder, method);
	free(input);
	if (output == NULL) {
		PyErr_Print();
	} else {
		char *bytes = PyBytes_AsString(output);
		Py_ssize_t left = PyBytes_Size(output);
		while (left > 0) {
			int size = left > 65536 ? 65536 : (int)left;
			set(bytes, size);
			bytes += size;
			left -= size;
		}
		Py_DECREF(output);
	}
	PyGILState_Release(state);
}

void EncodeData(GetData get, SetData set, int maxOrder, int method)
{
	transform("encode", get, set, maxOrder, method);
}

void DecodeData(GetData get, SetData set, int maxOrder, int method)
{
	transform("decode", get, set, maxOrder, method);
}
