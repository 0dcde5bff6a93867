/*
 * Differential.dll: the native delta library that Lorneno.Differential.DifferentialManager imports,
 * written over librsync. Encode writes the delta that turns a source file into a destination file
 * (a whole-file signature of the source, then the delta of the destination against it); Decode
 * applies such a delta to the source. Both return 0 on success; a failure writes its reason into the
 * exception file. StopCurrentOperation stops the operation that is running.
 */
#include <stdio.h>
#include <string.h>
#include <errno.h>
#include <librsync.h>

static volatile int stop_requested;

static void write_exception(const char *exceptionfile, const char *operation, const char *reason)
{
    FILE *log = exceptionfile ? fopen(exceptionfile, "a") : NULL;
    if (log == NULL)
        return;
    fprintf(log, "%s failed: %s\n", operation, reason);
    fclose(log);
}

/* Drives a job over a whole input file, a buffer at a time, until it is done, fails or is stopped. */
static rs_result run_job(rs_job_t *job, FILE *in, FILE *out)
{
    static __thread char inbuf[65536], outbuf[65536];
    rs_buffers_t buffers;
    rs_result result;

    memset(&buffers, 0, sizeof buffers);
    buffers.next_in = inbuf;
    do {
        if (stop_requested)
            return RS_INTERNAL_ERROR;
        if (!buffers.eof_in) {
            size_t read;
            if (buffers.avail_in > 0)
                memmove(inbuf, buffers.next_in, buffers.avail_in);
            read = fread(inbuf + buffers.avail_in, 1, sizeof inbuf - buffers.avail_in, in);
            if (read == 0 && ferror(in))
                return RS_IO_ERROR;
            buffers.avail_in += read;
            buffers.eof_in = feof(in);
            buffers.next_in = inbuf;
        }
        buffers.next_out = outbuf;
        buffers.avail_out = sizeof outbuf;
        result = rs_job_iter(job, &buffers);
        if (out != NULL) {
            size_t written = buffers.next_out - outbuf;
            if (written > 0 && fwrite(outbuf, 1, written, out) != written)
                return RS_IO_ERROR;
        }
    } while (result == RS_BLOCKED);
    return result;
}

static rs_result run(rs_job_t *job, FILE *in, FILE *out)
{
    rs_result result = run_job(job, in, out);
    rs_job_free(job);
    return result;
}

static const char *reason(rs_result result)
{
    return stop_requested ? "the operation was stopped" : rs_strerror(result);
}

static int fail(const char *exceptionfile, const char *operation, const char *reason, const char *output)
{
    write_exception(exceptionfile, operation, reason);
    if (output != NULL)
        remove(output);
    return 1;
}

int Encode(const char *sourcefile, const char *destinationfile, const char *encodedfile, const char *exceptionfile)
{
    FILE *source, *destination, *encoded, *signature;
    rs_signature_t *sumset = NULL;
    rs_result result;

    stop_requested = 0;
    source = fopen(sourcefile, "rb");
    if (source == NULL)
        return fail(exceptionfile, "Encode", strerror(errno), NULL);
    signature = tmpfile();
    result = signature ? run(rs_sig_begin(RS_DEFAULT_BLOCK_LEN, 0, RS_BLAKE2_SIG_MAGIC), source, signature) : RS_IO_ERROR;
    fclose(source);
    if (result == RS_DONE) {
        rewind(signature);
        result = run(rs_loadsig_begin(&sumset), signature, NULL);
    }
    if (signature != NULL)
        fclose(signature);
    if (result == RS_DONE)
        result = rs_build_hash_table(sumset);
    if (result != RS_DONE) {
        if (sumset != NULL)
            rs_free_sumset(sumset);
        return fail(exceptionfile, "Encode", reason(result), NULL);
    }

    destination = fopen(destinationfile, "rb");
    encoded = fopen(encodedfile, "wb");
    if (destination == NULL || encoded == NULL)
        result = RS_IO_ERROR;
    else
        result = run(rs_delta_begin(sumset), destination, encoded);
    if (destination != NULL)
        fclose(destination);
    if (encoded != NULL && fclose(encoded) != 0 && result == RS_DONE)
        result = RS_IO_ERROR;
    rs_free_sumset(sumset);
    if (result != RS_DONE)
        return fail(exceptionfile, "Encode", reason(result), encodedfile);
    return 0;
}

int Decode(const char *sourcefile, const char *encodedfile, const char *destinationfile, const char *exceptionfile)
{
    FILE *source, *encoded, *destination;
    rs_result result;

    stop_requested = 0;
    source = fopen(sourcefile, "rb");
    encoded = fopen(encodedfile, "rb");
    destination = fopen(destinationfile, "wb");
    if (source == NULL || encoded == NULL || destination == NULL)
        result = RS_IO_ERROR;
    else
        result = run(rs_patch_begin(rs_file_copy_cb, source), encoded, destination);
    if (source != NULL)
        fclose(source);
    if (encoded != NULL)
        fclose(encoded);
    if (destination != NULL && fclose(destination) != 0 && result == RS_DONE)
        result = RS_IO_ERROR;
    if (result != RS_DONE)
        return fail(exceptionfile, "Decode", reason(result), destination != NULL ? destinationfile : NULL);
    return 0;
}

int StopCurrentOperation(void)
{
    stop_requested = 1;
    return 0;
}
