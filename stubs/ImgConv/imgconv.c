/*
 * Stand-in for ImgConv.dll, the native image converter that the JobsManager's crop calls
 * (ImgConvProcess). Galtarix.Eclipse.JobsManagement.dll.config maps ImgConv.dll here under Mono.
 * The work is handed on to ImageMagick's convert (Debian's imagemagick package).
 *
 * ImgConvProcess(in, outDir, outType, compression, ops, &pages, outFile, outFileLength, nameType)
 * writes the first page of `in`, with the operations of `ops` applied, as the TIFF file
 * outDir/<name of in without extension>.tif, puts that path in outFile and returns 0; any other
 * return value is an error (1 bad argument, 2 unknown operation, 3 convert failed).
 * Operations are separated by ';', each "Name,arg,...":
 *   Crop,left,top,width,height   keeps that rectangle (in pixels) of the image.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

#define MAX_ARGS 64

static int run(char *const argv[])
{
    pid_t pid = fork();
    if (pid < 0)
        return -1;
    if (pid == 0) {
        execvp(argv[0], argv);
        _exit(127);
    }
    int status;
    if (waitpid(pid, &status, 0) < 0)
        return -1;
    return WIFEXITED(status) ? WEXITSTATUS(status) : -1;
}

/* Adds the convert arguments for one "Name,arg,..." operation; returns 0, or 2 when unknown. */
static int add_operation(const char *op, char **argv, int *argc, char *storage, size_t storage_size)
{
    int left, top, width, height;
    if (sscanf(op, " Crop , %d , %d , %d , %d", &left, &top, &width, &height) == 4 && width > 0 && height > 0) {
        snprintf(storage, storage_size, "%dx%d%+d%+d", width, height, left, top);
        argv[(*argc)++] = "-crop";
        argv[(*argc)++] = storage;
        argv[(*argc)++] = "+repage";
        return 0;
    }
    return 2;
}

int ImgConvProcess(const char *inFilename, const char *outDirname, int outType, int compression, const char *ops,
                   int *numPages, char *outFileBuf, int outFileBufLen, int nameType)
{
    (void)outType;     /* only TIFF is written */
    (void)compression; /* ImageMagick chooses the TIFF compression */
    (void)nameType;    /* the output is always named after the input */
    if (numPages)
        *numPages = 0;
    if (!inFilename || !outDirname || !*inFilename)
        return 1;

    const char *base = strrchr(inFilename, '/');
    base = base ? base + 1 : inFilename;
    size_t baseLength = strlen(base);
    const char *dot = strrchr(base, '.');
    if (dot)
        baseLength = (size_t)(dot - base);

    size_t outLength = strlen(outDirname) + baseLength + 6;
    char *outFile = malloc(outLength);
    snprintf(outFile, outLength, "%s/%.*s.tif", outDirname, (int)baseLength, base);
    size_t inLength = strlen(inFilename) + 4;
    char *input = malloc(inLength);
    snprintf(input, inLength, "%s[0]", inFilename);

    char *argv[MAX_ARGS];
    char storage[MAX_ARGS][64];
    int argc = 0, result = 0, operations = 0;
    argv[argc++] = "convert";
    argv[argc++] = input;

    char *list = strdup(ops ? ops : "");
    for (char *op = strtok(list, ";"); op && result == 0; op = strtok(NULL, ";")) {
        if (argc > MAX_ARGS - 8 || operations >= MAX_ARGS)
            result = 2;
        else
            result = add_operation(op, argv, &argc, storage[operations++], sizeof storage[0]);
    }
    free(list);

    if (result == 0) {
        argv[argc++] = outFile;
        argv[argc] = NULL;
        result = run(argv) == 0 ? 0 : 3;
    }
    if (result == 0) {
        if (numPages)
            *numPages = 1;
        if (outFileBuf && outFileBufLen > 0) {
            strncpy(outFileBuf, outFile, (size_t)outFileBufLen - 1);
            outFileBuf[outFileBufLen - 1] = '\0';
        }
    }
    free(input);
    free(outFile);
    return result;
}
