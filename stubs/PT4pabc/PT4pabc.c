/*
 * Stand-in for the problem book's native engine library PT4pabc, whose exports the launchers
 * 006 PT4Load1, 009 PT4Demo2 and 011 PT4Res1 call. Each export starts the engine stand-in
 * (stubs/PT4Host) in its mode: pt4loadpas -> load, pt4demopas -> demo, pt4respas -> res.
 * The group comes from the environment: PT4_GROUP (the group's library, with or without
 * ".dll"), and for demo PT4_TASK and PT4_TEST. The stand-in is PT4Host.dll beside this library,
 * or the path in PT4_HOST. Built with gcc as libPT4pabc.so by stubs/PT4pabc/PT4pabc.targets.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static const char *env(const char *name)
{
    const char *v = getenv(name);
    return v ? v : "";
}

static void run(const char *mode)
{
    char host[4096], cmd[16384];
    const char *h = getenv("PT4_HOST");
    if (h) {
        snprintf(host, sizeof host, "%s", h);
    } else {
        Dl_info info;
        if (!dladdr((void *)run, &info) || !info.dli_fname) return;
        snprintf(host, sizeof host, "%s", info.dli_fname);
        char *slash = strrchr(host, '/');
        snprintf(slash ? slash + 1 : host, sizeof host - (slash ? (size_t)(slash + 1 - host) : 0), "PT4Host.dll");
    }
    fflush(stdout);
    snprintf(cmd, sizeof cmd, "dotnet \"%s\" %s \"%s\" %s %s", host, mode, env("PT4_GROUP"), env("PT4_TASK"), env("PT4_TEST"));
    if (system(cmd) == -1) perror("PT4pabc");
}

void pt4loadpas(void) { run("load"); }
void pt4demopas(void) { run("demo"); }
void pt4respas(void) { run("res"); }
