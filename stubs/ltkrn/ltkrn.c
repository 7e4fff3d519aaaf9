/*
 * Stand-in for the native kernel library "ltkrn" that Platform.cs imports, which can't be had
 * here. It exports only L_IntGetMachineInfo, the one function the program calls, and gives this
 * machine's id as read from /etc/machine-id.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Hands back a malloc'd UTF-8 id ending in a NUL that *bufferLength counts, and returns 1.
 * Returns 2 when no id can be read. flags is not used. */
int L_IntGetMachineInfo(void **buffer, unsigned int *bufferLength, int flags)
{
    char id[256];
    FILE *f = fopen("/etc/machine-id", "r");
    (void)flags;
    if (f == NULL)
        return 2;
    if (fgets(id, sizeof id, f) == NULL)
        id[0] = '\0';
    fclose(f);
    id[strcspn(id, "\r\n")] = '\0';
    if (id[0] == '\0')
        return 2;

    *bufferLength = (unsigned int)strlen(id) + 1;
    *buffer = malloc(*bufferLength);
    if (*buffer == NULL)
        return 2;
    memcpy(*buffer, id, *bufferLength);
    return 1;
}
