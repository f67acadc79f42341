/*
 * Stand-in for ClassifierHelper.dll, the native classifier that ZonalOCRHelper calls to compare a
 * page with a zone's sample page and move the zone to where it fits on the page. It does no image
 * matching: when both image files can be read, the page is taken to match the sample fully
 * (match value 100) and the zone to stand where it was drawn; otherwise it reports the error and
 * leaves the zone and match value at 0. Galtarix.Eclipse.JobsManagement.dll.config maps
 * ClassifierHelper.dll here under Mono.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>

static int readable(const char *file)
{
    FILE *f = file ? fopen(file, "rb") : NULL;
    if (f == NULL)
        return 0;
    fclose(f);
    return 1;
}

int32_t ClassifyAndAdjustZone(const char *sampleImage, const char *newImage, double minimumConfidence,
                              int32_t inZoneX1, int32_t inZoneY1, int32_t inZoneX2, int32_t inZoneY2,
                              int32_t *outZoneX1, int32_t *outZoneY1, int32_t *outZoneX2, int32_t *outZoneY2,
                              int32_t *outErrorNumber, char **outErrorMessage, int32_t *matchValue)
{
    (void)minimumConfidence;
    (void)outErrorMessage;
    if (!readable(sampleImage) || !readable(newImage)) {
        *outErrorNumber = errno;
        *matchValue = 0;
        return -2;
    }
    *outZoneX1 = inZoneX1;
    *outZoneY1 = inZoneY1;
    *outZoneX2 = inZoneX2;
    *outZoneY2 = inZoneY2;
    *outErrorNumber = 0;
    *matchValue = 100;
    return 0;
}
