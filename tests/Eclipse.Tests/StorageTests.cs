/*
 * Checks that a job saved through the shared jobs manager can be reopened with its batch, pages
 * and index value intact, and read again through freshly loaded job and batch objects. Also checks
 * that blank and already used job names are refused with distinct error codes. Each test closes
 * its job before reopening it or creating another.
 */
using System;
using System.IO;
using System.Linq;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.JobsManagement;
using Xunit;

namespace Eclipse.Tests
{
    public class StorageTests
    {
        [Fact]
        public void AJobItsBatchPagesAndIndexValuesComeBackFromStorage()
        {
            var jobs = Eclipse.Jobs;
            // The three pages end up in one document in "Batch 001", as the assertions below
            // expect.
            Eclipse.NewJobWithPages("Stored", 3);
            jobs.NewIndexField();
            jobs.SetCurrentIndexFieldLabel("Invoice");
            Guid field = jobs.CurrentJob.CurrentIndexField.Id;
            // Stores "INV-7" under the field just labelled "Invoice", which is read back by label
            // after reopening.
            jobs.SetIndexValue(field, "INV-7", 100, false);
            jobs.CloseJob();

            jobs.OpenJob("Stored");
            Assert.Equal("Batch 001", jobs.CurrentBatch.Name);
            Assert.Equal(1, jobs.CurrentBatch.DocumentCount);
            DiskDocument document = jobs.CurrentBatch.GetDocument(1);
            Assert.Equal(3, document.PageCount);
            Assert.All(document.Pages, page => Assert.True(File.Exists(page.OutputFileName)));
            Assert.Equal("INV-7", document.GetIndexDataValue("Invoice"));
            jobs.CloseJob();

            // Read back with new objects, as a new run of the program would.
            DiskJob job = DiskJob.Load("Stored", false, null, true);
            // The batch is found by its name under the job's batches path.
            DiskBatch batch = DiskBatch.Load(job, job.JobBatchesPath(), "Batch 001");
            Assert.Equal(3, batch.PageCount);
            Assert.Equal("Invoice", job.IndexFields.Single().Label);
        }

        [Fact]
        public void AnEmptyOrTakenJobNameIsRefused()
        {
            var jobs = Eclipse.Jobs;
            // "Taken" is created and closed first so that the later NewJob("Taken") meets an
            // existing job.
            jobs.NewJob("Taken");
            jobs.CloseJob();

            // A name made only of spaces is reported as JobNameEmpty.
            var empty = Assert.Throws<EclipseCommonException>(() => jobs.NewJob("  "));
            Assert.Equal((int)JobExceptionEnum.JobNameEmpty, empty.ErrorCode);
            var taken = Assert.Throws<EclipseCommonException>(() => jobs.NewJob("Taken"));
            Assert.Equal((int)JobExceptionEnum.Existing, taken.ErrorCode);
            // The error message for an existing job names it.
            Assert.Contains("Taken", taken.Message);
        }
    }
}
