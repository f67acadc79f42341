/*
 * Runs the job and batch commands through the shared jobs manager and checks both the manager's
 * state and the folders and files storage leaves under the jobs and templates paths. Jobs stay on
 * disk between calls, so each test uses job names of its own and deletes or closes its job at the
 * end. A refusal comes back as an EclipseCommonException, whose error code or message the tests
 * compare.
 */
using System.Collections.Generic;
using System.IO;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.DataContract;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.JobsManagement;
using Xunit;

namespace Eclipse.Tests
{
    /// <summary>
    /// The jobs and batches commands of the main window, through the jobs manager calls the
    /// ribbon and the batches list make.
    /// </summary>
    public class JobsTests
    {
        private static JobsManager Jobs { get { return Eclipse.Jobs; } }

        /// <summary>
        /// Each job is a folder of its name under the storage jobs path, which the directory checks
        /// rely on.
        /// </summary>
        private static string JobFolder(string name) { return Path.Combine(Storage.StorageInfo.JobsPath, name); }

        [Fact]
        public void AJobIsSavedAsTemplateMadeFromItRenamedSavedAsMovedAndDeleted()
        {
            Jobs.NewJob("Jobs Source");
            // The template is written as a folder of its name under the templates path.
            Jobs.SaveCurrentJobAsTemplate("Jobs Form", false);
            Assert.True(Directory.Exists(Path.Combine(Storage.StorageInfo.TemplatesPath, "Jobs Form")));

            Jobs.NewJobFromTemplate("Jobs Made", "Jobs Form");
            // Renaming moves the job's folder, so no folder is left under the old name.
            Jobs.RenameCurrentJob("Jobs Renamed");
            Assert.False(Directory.Exists(JobFolder("Jobs Made")));
            // Save As makes the copy the current job, and the renamed job's folder stays.
            Jobs.SaveCurrentJobAs("Jobs Copy", false);
            Assert.Equal("Jobs Copy", Jobs.CurrentJob.Name);
            Assert.True(Directory.Exists(JobFolder("Jobs Renamed")));

            string batches = Path.Combine(Eclipse.Instance.Folder, "Jobs Batches");
            // The batches path is written with the job's header, as loading it back from disk
            // shows.
            Jobs.SetCurrentJobBatchesPath(batches);
            Jobs.SaveCurrentJob();
            Assert.Equal(batches, DiskJob.Load("Jobs Copy", false, null, true).Header.JobsBatchesPath);

            // Deletes the current job, now Jobs Copy; Jobs Renamed is left on disk.
            Jobs.DeleteCurrentJob();
            Assert.False(Directory.Exists(JobFolder("Jobs Copy")));
            Jobs.DeleteJobTemplate("Jobs Form");
            Assert.False(Directory.Exists(Path.Combine(Storage.StorageInfo.TemplatesPath, "Jobs Form")));
        }

        [Fact]
        public void AJobNameTakenInAnotherCaseIsRefused()
        {
            Jobs.NewJob("Jobs Case");
            // Names are compared without regard to case, and the message quotes the name as it was
            // given.
            var taken = Assert.Throws<EclipseCommonException>(() => Jobs.NewJob("jobs case"));
            Assert.Equal("A job named 'jobs case' already exists.", taken.Message);
            Jobs.CloseJob();
        }

        [Fact]
        public void BatchesAreMadeRenamedSuspendedPassedOnTakenNextRepairedAndDeleted()
        {
            Jobs.NewJob("Jobs Batches");
            // This first batch takes the name Batch 001, which the later steps use.
            Jobs.NewBatch(true);
            DiskJob job = Jobs.CurrentJob;
            // The next NewBatch takes Spring 01, and the name proposed after it counts on to
            // Spring 02.
            Jobs.SetNextBatch("Spring 01", false);
            Jobs.NewBatch(true);
            Assert.Equal("Spring 02", Jobs.NextBatchName);
            Jobs.RenameBatch("Spring 01", "Summer");
            Assert.Equal("Summer", Jobs.CurrentBatch.Name);
            Assert.True(Directory.Exists(Path.Combine(job.JobBatchesPath(), "Summer")));
            // Suspending leaves no batch current.
            Jobs.SuspendBatchWorkflow();
            Assert.Null(Jobs.CurrentBatch);

            // Processing Batch 001 by job and batch name leaves it ReadyForExport, as its header
            // on disk shows.
            Jobs.ProcessBatch(job.Name, "Batch 001");
            Assert.Equal(BatchHeaderState.ReadyForExport, DiskBatch.LoadBatchHeader(job, "Batch 001").State);
            // Summer is the only batch still Ready, since Batch 001 was processed.
            BatchHeader next = Jobs.NextBatchWorkflow(new FindNextBatchOptions { JobName = job.Name, States = new List<BatchHeaderState> { BatchHeaderState.Ready }, Lock = true });
            Assert.Equal("Summer", next.BatchName);
            Jobs.DeleteBatch(job.Name, "Summer");
            Assert.False(Directory.Exists(Path.Combine(job.JobBatchesPath(), "Summer")));

            // Unreadable content is refused, and the repair brings it back from its backup.
            string content = Path.Combine(job.JobBatchesPath(), "Batch 001", "Batch.dat");
            // Batch.dat is overwritten with text it cannot read, so opening the batch is refused
            // with InvalidBatchDef.
            File.WriteAllText(content, "broken");
            var broken = Assert.Throws<EclipseCommonException>(() => Jobs.OpenBatch("Batch 001"));
            Assert.Equal((int)StorageException.InvalidBatchDef, broken.ErrorCode);
            Jobs.RepairBatch("Batch 001");
            // The repair copies the .bak file beside it back over Batch.dat, byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.ChangeExtension(content, "bak")), File.ReadAllBytes(content));
            Jobs.OpenBatch("Batch 001");
            Assert.Equal("Batch 001", Jobs.CurrentBatch.Name);
            Jobs.CloseJob();
        }

        [Fact]
        public void BadBatchNamesTakenJobNamesAndDeletingAJobWithBatchesAreRefused()
        {
            // Jobs Taken is made first so its name is taken; Jobs Rules is then the current job.
            Jobs.NewJob("Jobs Taken");
            Jobs.NewJob("Jobs Rules");
            // A name with a slash, and one of spaces only, are both refused.
            foreach (string name in new[] { "a/b", "  " })
                Assert.Throws<EclipseCommonException>(() => Jobs.SetNextBatch(name, false));
            var invalid = Assert.Throws<EclipseCommonException>(() => Jobs.ValidateBatchName(Jobs.CurrentJob, "a:b"));
            Assert.Equal((int)BatchExceptionEnum.InvalidBatchName, invalid.ErrorCode);

            var renamed = Assert.Throws<EclipseCommonException>(() => Jobs.RenameCurrentJob("Jobs Taken"));
            Assert.Equal((int)JobExceptionEnum.Existing, renamed.ErrorCode);
            var savedAs = Assert.Throws<EclipseCommonException>(() => Jobs.SaveCurrentJobAs("Jobs Taken", false));
            Assert.Equal((int)JobExceptionEnum.Existing, savedAs.ErrorCode);

            // One batch is enough to make the job not empty, so deleting it is refused and its
            // folder stays.
            Jobs.NewBatch(true);
            var notEmpty = Assert.Throws<EclipseCommonException>(() => Jobs.DeleteCurrentJob());
            Assert.Equal((int)JobExceptionEnum.JobNotEmpty, notEmpty.ErrorCode);
            Assert.True(Directory.Exists(JobFolder("Jobs Rules")));
            Jobs.CloseJob();
        }
    }
}
