/*
 * Drives the shared jobs manager as the index setup tab and index fields panel do, then checks
 * what the job and batch hold, often after closing and loading again. NewJob builds a named job
 * with one batch, a set of documents and one field per label, and returns the field ids in job
 * order. The field made last stays current, so any SetCurrentIndexField call made before a
 * position is chosen acts on the last label. LookUpCustomers turns the current field into a lookup
 * on an in-memory table. Every test closes its job, because the manager is shared.
 */
using System;
using System.Data;
using System.Linq;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseStorage.Metadata;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Toolkit;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using Xunit;

namespace Eclipse.Tests
{
    /// <summary>
    /// Index fields set up and index values keyed, through the jobs manager's calls the Index
    /// Setup tab and the index fields panel make.
    /// </summary>
    public class IndexTests
    {
        /// <summary>
        /// All tests reach one jobs manager through the Eclipse fixture, so its current job, batch
        /// and field carry from one call to the next.
        /// </summary>
        private static JobsManager Jobs { get { return Eclipse.Jobs; } }

        /// <summary>
        /// A job with a batch of the given documents, with a field for each label.
        /// </summary>
        private static Guid[] NewJob(string name, int documents, params string[] labels)
        {
            Jobs.NewJob(name);
            Jobs.NewBatch(true);
            for (int i = 0; i < documents; i++)
                Jobs.NewDocument();
            foreach (string label in labels)
            {
                // Each new field becomes the current one, so the label set next lands on it.
                Jobs.NewIndexField();
                Jobs.SetCurrentIndexFieldLabel(label);
            }
            // Values set by the tests afterwards go to document 1.
            Jobs.SetCurrentDocument(1);
            // The ids follow the job's field order, so fields[0] is the field of the first label.
            return Jobs.CurrentJob.IndexFields.Select(field => field.Id).ToArray();
        }

        /// <summary>
        /// Makes the current field a lookup in a Local table of customers C1 (Alice) and C2 (Bob).
        /// </summary>
        private static void LookUpCustomers()
        {
            Jobs.SetCurrentIndexFieldType(IndexFieldInfo.Type.ODBC);
            DataTable rows = new DataTable("customers");
            rows.Columns.Add("id");
            rows.Columns.Add("name");
            rows.Rows.Add("C1", "Alice");
            rows.Rows.Add("C2", "Bob");
            // The key column is id, so a value typed into the field is matched against C1 or C2,
            // and another field defaulting to [ODBC name] takes the name column of the matched
            // row.
            Jobs.CurrentIndexField.DataSource = new DataSourceObject { ActiveTable = new TableObject { Name = "customers", IndexField = "id", Data = rows } };
            // With the Local load type the lookups run on the rows set above, as the Bob found by
            // key C2 shows.
            Jobs.CurrentIndexField.LoadType = LoadTableType.Local;
        }

        [Fact]
        public void IndexFieldsSetUpAreKeptWithTheJob()
        {
            NewJob("IndexSetup", 1, "Invoice", "Date", "Spare");
            // Position 1 picks Date, the second of the three fields.
            Jobs.SetCurrentIndexFieldPosition(1);
            Jobs.SetCurrentIndexFieldType(IndexFieldInfo.Type.ChoiceList);
            Jobs.SetCurrentIndexFieldAvailableValues(new[] { "A", "B" });
            Jobs.SetCurrentIndexFieldDefault("[DocumentNumber]");
            Jobs.SetCurrentIndexFieldFormat("dd.MM.yyyy");
            Jobs.SetCurrentIndexFieldRequired(true);
            Jobs.SetCurrentIndexFieldReadOnly(true);
            Jobs.SetCurrentIndexFieldSticky(true);
            Jobs.SetCurrentIndexFieldMinimumLength(1);
            Jobs.SetCurrentIndexFieldShowInDocTitle(true);
            Jobs.SetCurrentIndexFieldOnPage(2);
            // Date moves ahead of Invoice, which is why the loaded labels read Date, Invoice.
            Jobs.MoveCurrentIndexFieldTo(0);
            // Position 2 is now Spare, which the next call deletes.
            Jobs.SetCurrentIndexFieldPosition(2);
            Jobs.DeleteCurrentIndexField();
            Jobs.CloseJob();

            // The job is read from disk, not from the manager, so the assertions see only what
            // closing it wrote.
            IndexFieldInfo[] fields = DiskJob.Load("IndexSetup", false, null, true).IndexFields.Select(field => field.IndexFieldInfo).ToArray();
            Assert.Equal(new[] { "Date", "Invoice" }, fields.Select(field => field.Label));
            IndexFieldInfo date = fields[0];
            Assert.Equal(IndexFieldInfo.Type.ChoiceList, date.FieldType);
            Assert.Equal(new[] { "A", "B" }, date.AvailableValues);
            Assert.Equal("[DocumentNumber]", date.Default);
            Assert.Equal("dd.MM.yyyy", date.Format);
            Assert.True(date.Required && date.ReadOnly && date.Sticky && date.ShowInDocTitle);
            Assert.Equal(1, date.MinimumLength);
            Assert.Equal(2, date.OnPage);
        }

        [Fact]
        public void IndexValuesSetAndDefaultedAreKeptWithTheBatch()
        {
            Guid[] fields = NewJob("IndexValues", 2, "Invoice", "Number");
            // No position was chosen, so the default goes on Number, the last field made;
            // [DocumentNumber] takes each document's number, giving "No 2" on document 2.
            Jobs.SetCurrentIndexFieldDefault("No [DocumentNumber]");
            Jobs.SetIndexValue(fields[0], "INV-1", 100, true);
            // Fills the values still unset from their defaults across the batch, not just on the
            // current document.
            Jobs.SetAllIndexValues();
            Jobs.CloseJob();

            Jobs.OpenJob("IndexValues");
            Assert.Equal("INV-1", Jobs.CurrentBatch.GetDocument(1).GetIndexDataValue("Invoice"));
            Assert.Equal("No 2", Jobs.CurrentBatch.GetDocument(2).GetIndexDataValue("Number"));
            Jobs.CloseJob();
        }

        [Fact]
        public void AValueIsLookedUpInTheLocalTableAndFillsTheFieldsThatTakeItsColumns()
        {
            Guid[] fields = NewJob("IndexLookup", 1, "Customer", "Name");
            // Name, still current, takes the name column of the row the lookup on Customer finds.
            Jobs.SetCurrentIndexFieldDefault("[ODBC name]");
            // Customer becomes current, so LookUpCustomers puts the lookup on it.
            Jobs.SetCurrentIndexFieldPosition(0);
            LookUpCustomers();

            Jobs.SetIndexValue(fields[0], "C2", 100, true);
            Assert.Equal("Bob", Jobs.CurrentDocument.GetIndexDataValue("Name"));
            // C9 matches no row; the refusal names the field by its label.
            var missing = Assert.Throws<EclipseCommonException>(() => Jobs.CurrentDocument.ValidateMatchingRowValue(fields[0], "C9", true));
            Assert.Contains("Customer", missing.Message);
            Jobs.CloseJob();

            Jobs.OpenJob("IndexLookup");
            Assert.Equal("Bob", Jobs.CurrentBatch.GetDocument(1).GetIndexDataValue("Name"));
            // The table's key column is kept with the job as well as the looked-up value.
            Assert.Equal("id", Jobs.CurrentJob.IndexFields[0].DataSource.ActiveTable.IndexField);
            Jobs.CloseJob();
        }

        [Fact]
        public void ALookupKeyThatTheTableRefusesStopsTheExportWhileItStands()
        {
            Guid[] fields = NewJob("IndexLookupRefused", 1, "Customer");
            Eclipse.Paste(Eclipse.Images(1));
            LookUpCustomers();

            // As the index fields panel sets a value and refuses it.
            Jobs.SetIndexValue(fields[0], "C999", 100, true);
            Assert.Throws<EclipseCommonException>(() => Jobs.CurrentDocument.ValidateMatchingRowValue(fields[0], "C999", true));
            // Customer still holds C999, so the export check on the batch as it stands refuses it
            // with BatchHasInvalidIndexField.
            var refused = Assert.Throws<EclipseCommonException>(() => JobsManager.IsBatchReadyToBeExported(Jobs.CurrentBatch, Jobs.CurrentJob, ToolkitManager.GetLicenseLevel(false)));
            Assert.Equal((int)BatchExceptionEnum.BatchHasInvalidIndexField, refused.ErrorCode);
            Jobs.CloseJob();
        }

        [Fact]
        public void ARequiredOrTooShortValueIsRefusedWithItsMessage()
        {
            Guid[] fields = NewJob("IndexRules", 1, "Invoice");
            Jobs.SetCurrentIndexFieldRequired(true);
            Jobs.SetCurrentIndexFieldMinimumLength(4);

            // An empty value in a required field is refused with RequiredValueMissing.
            var missing = Assert.Throws<EclipseCommonException>(() => Jobs.SetIndexValue(fields[0], "", 100, true));
            Assert.Equal((int)IndexingExceptionEnum.RequiredValueMissing, missing.ErrorCode);
            // "12" has two characters, fewer than the minimum of 4; the message is built from the
            // label and that minimum.
            var tooShort = Assert.Throws<EclipseCommonException>(() => Jobs.SetIndexValue(fields[0], "12", 100, true));
            Assert.Equal("Invoice must be at least 4 characters long.", tooShort.Message);
            // Though refused, the value leaves the field recorded as the document's first indexing
            // failure.
            Assert.Equal(fields[0], Jobs.CurrentDocument.GetFirstIndexingFailureId(true));
            Jobs.SetIndexValue(fields[0], "1234", 100, true);
            // Guid.Empty means no field of the document is failing any more.
            Assert.Equal(Guid.Empty, Jobs.CurrentDocument.GetFirstIndexingFailureId(true));
            Jobs.CloseJob();
        }

        [Fact]
        public void AStickyValueIsCarriedToTheNextDocumentOnly()
        {
            Guid[] fields = NewJob("IndexSticky", 1, "Customer", "Invoice");
            Jobs.SetCurrentIndexFieldPosition(0);
            Jobs.SetCurrentIndexFieldSticky(true);
            Jobs.SetIndexValue(fields[0], "ACME", 100, true);
            Jobs.SetIndexValue(fields[1], "INV-1", 100, true);

            // The new document takes the sticky Customer value, while Invoice, not sticky, starts
            // empty.
            Jobs.NewDocument();
            Assert.Equal("ACME", Jobs.CurrentDocument.GetIndexDataValue("Customer"));
            Assert.True(string.IsNullOrEmpty(Jobs.CurrentDocument.GetIndexDataValue("Invoice")));
            Jobs.CloseJob();
        }
    }
}
