/*
 * Packages selected Express jobs and batches into a build folder. JobNames and BatchNames are
 * parallel arrays: an empty batch name at index i means job i is copied whole, otherwise the named
 * batch under job i is copied. Build copies each one from the database folder, preferring the
 * offline folder when it holds a copy. It then edits the copied XML: jobs take the folder-scan
 * settings of their newest session, and batches are reset to the scan state. Serialize stores the
 * names under marker 0, and Build writes a 1000 record that Deserialize also reads.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CI_Build.Common;
using CI_Build.Common.Exceptions;

namespace CI_Build.Modules.ExpressJobsBatches
{
  public class KxpJobsBatches : IModule, ISerializable
  {
    /// <summary>
    /// Parallel to BatchNames; index i in both arrays names one job or one batch of that job.
    /// </summary>
    public string[] JobNames = { };
    public string[] BatchNames = { };

    public string Name => "Express Jobs and Batches";

    public Guid TypeId => new Guid("{C82F1F86-E779-4877-AE1A-20B65FB20DAE}");

    public string Label => "Express,Jobs and Batches";

    public string Category => "Module";

    /// <summary>
    /// The first row counts entries, so 1 gives "1 job/batch" and 3 gives "3 jobs/batches"; the
    /// second row gives "job" or "job, batch" for each entry.
    /// </summary>
    public string[][] Description => new[]
    {
       new [] {BatchNames.Length + (BatchNames.Length == 1 ? " job/batch" : " jobs/batches")}
      ,BatchNames.Select((batchName,index)=>JobNames[index] + (string.IsNullOrEmpty(batchName) ? "" : ", " + batchName)).ToArray()
    };

    public bool Equals(IModule module, bool baseInstaller, string productName)
    {
      // For a base installer, any module counts as equal.
      if(baseInstaller) return true;
      var kxp = module as KxpJobsBatches;
      if(kxp == null) return false;

      // Pairs are compared by position, ignoring case, so the same names in another order are not
      // equal.
      if(JobNames.Length != kxp.JobNames.Length) return false;
      for(var i = 0;i < JobNames.Length;i++)
      {
        if(string.Compare(JobNames[i],kxp.JobNames[i],StringComparison.CurrentCultureIgnoreCase) != 0) return false;
        if(string.Compare(BatchNames[i],kxp.BatchNames[i],StringComparison.CurrentCultureIgnoreCase) != 0) return false;
      }
      return true;
    }

    public KxpJobsBatches()
    {
    }

    public KxpJobsBatches(string[] targets,string expressVersion,string[] jobNames,string[] batchNames)
    {
      JobNames = jobNames;
      BatchNames = batchNames;
    }

    public ISerializable Deserialize(TextDeserializer reader)
    {
      switch(reader.ReadInt32())
      {
        case 0:
          // Version 0 holds only the two name arrays; version 1000 puts a targets array and a
          // version string before them, matching the order Build writes.
          return new KxpJobsBatches(new string[] { },string.Empty,reader.ReadArrayString(),reader.ReadArrayString());
        case 1000:
          return new KxpJobsBatches(reader.ReadArrayString(),reader.ReadString(),reader.ReadArrayString(),reader.ReadArrayString());
        default:
          throw new Exception("Deserialization: Unexpected version.");
      }
    }

    public void Serialize(TextSerializer writer)
    {
      // Marker 0 and then the two arrays, the layout case 0 of Deserialize reads.
      writer.Write(0);
      writer.Write(JobNames);
      writer.Write(BatchNames);
    }

    public ProductInfo ProductInfo(string productName)
    {
      return null;
    }

    public int Build(string folder,string expressBin,string expressDb,string offlineFolder,ProductInfo productInfo,string signProgram,Utilities.Certificate signPfxCertificate,string signPfxFileName,string signPfxPassword,string[] signCommandLine,string signDescription,string signUrl,TextSerializer writer)
    {
      // Stops with NoMoreException while an Express process is running.
      if(Process.GetProcessesByName("GaltarixExpress").Length > 0)
        throw new NoMoreException("Please close Galtarix Express and try again.");

      var jobNames = new string[] { };
      var batchNames = new string[] { };
      // Names are used only when no specific product is requested; when one is, both arrays stay
      // empty and the next check returns 0 without writing anything.
      if(productInfo == null)
      {
        jobNames = JobNames;
        batchNames = BatchNames;
      }

      if(batchNames.Length == 0) return 0;

      var expVer = Utilities.ExpressVer();
      // Versions 3.1 and 3.2 are recorded as 3.3 in the target string, so "3.2" gives a target
      // ending ",3.3"; the write after it keeps the unmapped version.
      if("3.1" == expVer || "3.2" == expVer) expVer = "3.3";

      writer.Write(1000);
      // Splitting on ';' turns the target string into an array, with one element when it has no
      // ';'.
      writer.Write(("Galtarix Express," + expVer).Split(';'));
      writer.Write(Utilities.ExpressVer());
      writer.Write(jobNames);
      writer.Write(batchNames);

      for(var i = 0;i < batchNames.Length;i++)
      {
        var jobName = jobNames[i];
        var batchName = batchNames[i];

        //Job
        if(string.IsNullOrEmpty(batchName))
        {
          // The source is expressDb\Jobs\<job>, replaced by offlineFolder\Jobs\<job> when that
          // folder exists.
          var sourceJobFolder = Path.Combine(Path.Combine(expressDb,"Jobs"),jobName);
          if(!string.IsNullOrEmpty(offlineFolder))
          {
            var sourceJobFolderOffline = Path.Combine(Path.Combine(offlineFolder,"Jobs"),jobName);
            if(Directory.Exists(sourceJobFolderOffline))
              sourceJobFolder = sourceJobFolderOffline;
          }
          // A job counts as present only when its D subfolder exists.
          var checkDataFolder = Path.Combine(sourceJobFolder,"D");
          if(!Directory.Exists(checkDataFolder)) 
            throw new NoMoreException("Job not found: " + jobName);

          var sourceProfileFileName = string.Empty;
          var sourceTime = DateTime.MinValue;
          // Keeps the session file with the latest write time; if there is none, the path stays
          // empty and the settings copy below is skipped.
          foreach(var sessionFileName in Directory.GetFiles(checkDataFolder,"*.JobSession",SearchOption.TopDirectoryOnly))
          {
            var fileInfo = new FileInfo(sessionFileName);
            if(sourceTime < fileInfo.LastWriteTime)
            {
              sourceTime = fileInfo.LastWriteTime;
              sourceProfileFileName = sessionFileName;
            }
          }

          var scanSettingsNames = new string[]
          {
            "DeleteFiles","DuplexImages","FileOrdering","FolderPath",
            "NewSheetPerFile","ShowWarningMessage"
          };
          var scanSettingsValues = new string[] { };
          if(File.Exists(sourceProfileFileName))
          {
            // One value per setting name, read from the session's FolderScan members, with ""
            // passed as the default.
            scanSettingsValues = new string[scanSettingsNames.Length];
            for(var j = 0;j < scanSettingsNames.Length;j++)
              scanSettingsValues[j] =
                  Utilities.XmlGetNodeValue(sourceProfileFileName
                                           ,"/SerializedRoot/JobSession/Members/LocalScannersSettings/Members/FolderScan/Members/" + scanSettingsNames[j]
                                           ,"");
          }

          var destinationJobFolder = Path.Combine(Path.Combine(folder,"Jobs"),jobName);
          Utilities.CopyDirectory(sourceJobFolder,destinationJobFolder,null,true);

          //Delete Local Schedule
          var sessionFileNames = Directory.GetFiles(destinationJobFolder,"*.JobSession",SearchOption.AllDirectories);
          foreach(var sessionFileName in sessionFileNames)
            Utilities.DeleteFile(sessionFileName,true);

          // Each scanner profile in the copied job receives the settings read above.
          if(scanSettingsValues.Length > 0)
          {
            var profilesFileNames = Directory.GetFiles(destinationJobFolder,"*.ScannerProfile",SearchOption.AllDirectories);
            foreach(var profileFileName in profilesFileNames)
              PatchScannerProfile(profileFileName,scanSettingsNames,scanSettingsValues);
          }
        }
        //Batch
        else
        {
          // The batch source is expressDb\Batches\<job>\<batch>, with the same offline override
          // and D-folder check as for jobs.
          var sourceBatchFolder = Path.Combine(Path.Combine(Path.Combine(expressDb,"Batches"),jobName),batchName);
          if(!string.IsNullOrEmpty(offlineFolder))
          {
            var sourceBatchFolderOffline = Path.Combine(Path.Combine(Path.Combine(offlineFolder,"Batches"),jobName),batchName);
            if(Directory.Exists(sourceBatchFolderOffline))
              sourceBatchFolder = sourceBatchFolderOffline;
          }
          var checkDataFolder = Path.Combine(sourceBatchFolder,"D");
          if(!Directory.Exists(checkDataFolder)) 
            throw new NoMoreException("Batch not found: " + jobName);

          var destinationBatchFolder = Path.Combine(Path.Combine(Path.Combine(folder,"Batches"),jobName),batchName);
          Utilities.CopyDirectory(sourceBatchFolder,destinationBatchFolder,null,true);

          //Set Batch Status to 'Scan' and remove last operations.
          var headerFileNames = Directory.GetFiles(destinationBatchFolder,"*.BatchHeader",SearchOption.AllDirectories);
          foreach(var headerFileName in headerFileNames)
            PatchBatchFile(headerFileName);
        }
      }

      return 0;
    }

    /// <summary>
    /// Writes values[i] to the profile's FolderScan node named names[i], so the two arrays must
    /// line up; values[3] is the FolderPath value and is also written into the job-setting node.
    /// The bookmark name, time and passed flag are then reset to "", "0" and "False".
    /// </summary>
    private static void PatchScannerProfile(string fileName,string[] names,string[] values)
    {
      if(Path.GetExtension(fileName) == ".ScannerProfile")
      {
        for(var i = 0;i < names.Length;i++)
          Utilities.XmlSetNodeValue(fileName
                                   ,"/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/FolderScan/Members/" + names[i]
                                   ,values[i]);
        Utilities.XmlSetNodeValue(fileName
                                 ,"/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/JobSettings/FolderScan_FolderPath/Members/SettingValue"
                                 ,values[3]);
        Utilities.XmlSetNodeValue(fileName,
                                  "/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/FolderScan/Members/BookmarkName",
                                  "");
        Utilities.XmlSetNodeValue(fileName,
                                  "/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/FolderScan/Members/BookmarkLastWriteTime",
                                  "0");
        Utilities.XmlSetNodeValue(fileName,
                                  "/SerializedRoot/JobScanSettings/Members/JobScanSettings/Members/FolderScan/Members/BookmarkPassed",
                                  "False");
      }
    }

    /// <summary>
    /// Resets a batch header to an empty status of type Text, not locked and not opened, with State
    /// set to Scan and ExportState set to None; files with another extension are left as they are.
    /// </summary>
    private static void PatchBatchFile(string fileName)
    {
      if(Path.GetExtension(fileName) == ".BatchHeader")
      {
        Utilities.XmlSetNodeValue(fileName,"/SerializedRoot/BatchHeader/Members/Status/Members/Status","");
        Utilities.XmlSetNodeValue(fileName,"/SerializedRoot/BatchHeader/Members/Status/Members/Type","Text");
        Utilities.XmlSetNodeValue(fileName,"/SerializedRoot/BatchHeader/Members/Locked","False");
        Utilities.XmlSetNodeValue(fileName,"/SerializedRoot/BatchHeader/Members/Opened","False");
        Utilities.XmlSetNodeValue(fileName,"/SerializedRoot/BatchHeader/Members/State","Scan");
        Utilities.XmlSetNodeValue(fileName,"/SerializedRoot/BatchHeader/Members/ExportState","None");
      }
    }
  }
}
