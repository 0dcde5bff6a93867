/*
 * Checks the installed application against a check XML profile and prepares files it needs.
 * CheckApp opens Check.xml from the application data directory read-only and walks its sections in
 * a fixed order: required files, expected app settings, files made writable, zero-byte files to
 * create, and files made read-only. The first failed entry throws, which stops the remaining
 * steps. CheckDB opens the check file from Helper.GetCheckXMLPath, tests the connection, then
 * probes each table listed in the Database section.
 */
using System;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
using Lorneno.Common;
using Lorneno.Common.Profile;
using Lorneno.Client.BusinessObjects;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for AppChecker.
	/// </summary>
	public class AppChecker
	{
		/// <summary>
		/// Resolved once at type initialization, and shared by both methods' relative file names,
		/// which are combined with it.
		/// </summary>
		private static readonly string AppPath = Helper.GetApplicationDataDirectory();
		private const int PROFILE_XML		= 2;

		private const string SECTION_FILE	= "Files";	//[File name]		value=bool, true for strict
		private const string SECTION_CONFIG	= "Config";	//[Config Key]		value=string expected to match
		/// <summary>
		/// Keys are table names. Each value must parse as a bool, but CheckDB never uses the parsed
		/// result.
		/// </summary>
		private const string SECTION_DATABASE= "Database";
		private const string SECTION_WRITABLEFILES	= "WritableFiles";	//[File name]		value=anything
		private const string SECTION_CREATEFILES	= "CreateFiles";	//[File name]		0byte


		private const string SECTION_READONLYFILES	= "ReadOnlyFiles";	//[File name]		value=anything

		public static void CheckApp(string LogFilePath)
		{
			string CheckFile = Path.Combine(AppPath, "Check.xml");
			if(!File.Exists(CheckFile))
			{
				throw new FileNotFoundException("ChekFile not found.");
			}
		
			Profile profile = new Xml(CheckFile);
			profile.ReadOnly = true;

			// Only Files and Config must be present; the later sections are read without a
			// presence check.
			if(!profile.HasSection(SECTION_FILE) || !profile.HasSection(SECTION_CONFIG))
			{
				throw new System.Configuration.ConfigurationException("ChekFile doesnot contain 'Files' or 'Config' section.");
			}

			string[] FileValues = profile.GetEntryNames(SECTION_FILE);
			string[] ConfigValues = profile.GetEntryNames(SECTION_CONFIG);

			if(FileValues.Length>0)
			{
				for(int i=0; i<FileValues.Length; i++)
				{
					bool IsMandatory = true;
					// ArgumentException (for example, Path.Combine on a name with invalid path
					// characters) and FormatException (from bool.Parse) are rethrown as
					// ConfigurationException naming the entry. A missing mandatory file's
					// FileNotFoundException passes through unchanged.
					try
					{
						string Key = FileValues[i];
						if(Key.Length==0)
							throw new System.Configuration.ConfigurationException("CheckFile contains an empty entry in the section Files.");
						
						string val = profile.GetValue(SECTION_FILE, Key).ToString();
						if(val.Length == 0)
							throw new System.Configuration.ConfigurationException("CheckFile doesnot contains valid value for entry " + Key + " in the section Files.");

						// bool.Parse ignores case and surrounding whitespace. With "False", a
						// missing file is tolerated; with "True", it throws below; with "yes", it
						// throws FormatException.
						IsMandatory = bool.Parse(val);

						string FilePath = Path.Combine(AppPath, Key);
						if(!File.Exists(FilePath))
						{
							if(IsMandatory)
								throw new FileNotFoundException(FilePath + "not found. Please reload or re-install the application.");
						}
					}
					catch(System.ArgumentException)
					{
						throw new System.Configuration.ConfigurationException("CheckFile doesnot contain correct value for the entry " + FileValues[i] + " in the section Files.");
					}
					catch(System.FormatException)
					{
						throw new System.Configuration.ConfigurationException("CheckFile doesnot contain correct value for the entry " + FileValues[i] + " in the section Files.");
					}
				}
			}
			
			if(ConfigValues.Length>0)
			{
				for(int i=0; i<ConfigValues.Length; i++)
				{
					string Key = ConfigValues[i];
					if(Key.Length==0)
						throw new System.Configuration.ConfigurationException("CheckFile doesnot contains and empty valid entry in the section Files.");

					string val = profile.GetValue(SECTION_CONFIG, Key).ToString();
					string AppConfigValue = System.Configuration.ConfigurationSettings.AppSettings[Key];
					// An empty expected value accepts any setting, even an absent one. Otherwise
					// the comparison is ordinal and case-sensitive, so a missing app setting
					// (null) fails against a non-empty expected value.
					if(val.Length!=0 && AppConfigValue != val)
							throw new System.Configuration.ConfigurationException("The value of the " + Key + " in the Application Configuration was " + AppConfigValue + ". The expected value was " + val +".");

				}
			}

			string[] WritableFileValues = profile.GetEntryNames(SECTION_WRITABLEFILES);
			if(WritableFileValues.Length>0)
			{
				for(int i=0; i<WritableFileValues.Length; i++)
				{

					string filename = WritableFileValues[i];
					if(filename.Length==0)
						throw new System.Configuration.ConfigurationException("CheckFile contains an empty entry in the section WritableFiles.");

					// The value is read and discarded, so only the entry name drives this step.
					profile.GetValue(SECTION_WRITABLEFILES, filename).ToString();
					string FilePath = Path.Combine(AppPath, filename);
					if(!File.Exists(FilePath))
						throw new FileNotFoundException("CheckFile entry in the WritableFiles section by the name " + filename + " contains file which could not be found.");

					// The file must already exist. This step only changes attributes and never
					// creates the file.
					FileHelper.ChangeFileAttributesToWritable(FilePath);
				}
			}

			string[] CreateFileValues = profile.GetEntryNames(SECTION_CREATEFILES);
			if(CreateFileValues.Length>0)
			{
				for(int i=0; i<CreateFileValues.Length; i++)
				{
					string filename = CreateFileValues[i];
					if(filename.Length==0)
						throw new System.Configuration.ConfigurationException("CheckFile contains an empty entry in the section CreateFiles.");
						
					string replace = profile.GetValue(SECTION_CREATEFILES, filename).ToString();
					bool IsReplace = false;
					// An empty value means no replacement. A non-boolean value throws
					// FormatException here, which is not wrapped as in the Files section.
					if(replace.Length>0)
						IsReplace = bool.Parse(replace);

					string FilePath = Path.Combine(AppPath, filename);
				
					// Example: for an existing "a.log" whose value is "true", the file is deleted
					// and recreated empty, losing its content. With an empty value it throws
					// instead.
					if(File.Exists(FilePath) && !IsReplace)
						throw new FileNotFoundException("CheckFile entry in the CreateFiles section by the name " + filename + " contains file which is already present.");

					FileHelper.DeleteFile(FilePath);
					FileHelper.CreateZeroByteFile(FilePath);							
				}
			}

			string[] ReadOnlyFileValues = profile.GetEntryNames(SECTION_READONLYFILES);
			if(ReadOnlyFileValues.Length>0)
			{
				for(int i=0; i<ReadOnlyFileValues.Length; i++)
				{

					string filename = ReadOnlyFileValues[i];
					if(filename.Length==0)
						throw new System.Configuration.ConfigurationException("CheckFile contains an empty entry in the section ReadOnlyFiles.");

					profile.GetValue(SECTION_READONLYFILES, filename).ToString();
					string FilePath = Path.Combine(AppPath, filename);
					if(!File.Exists(FilePath))
						throw new FileNotFoundException("CheckFile entry in the ReadOnlyFiles section by the name " + filename + " contains file which could not be found.");

					// This section runs after WritableFiles, so a file listed in both ends up
					// read-only.
					FileHelper.MakeFileReadOnly(FilePath);
				}
			}
		}

		public static void CheckDB(string ConnectionString)
		{
			string CheckFile = Helper.GetCheckXMLPath();
			if(!File.Exists(CheckFile))
			{
				throw new FileNotFoundException("CheckFile not found.");
			}
		
			Profile profile = new Xml(CheckFile);
			profile.ReadOnly = true;

			// Created before the connection test and kept for the table probes below.
			DBManager objDBManager = DBManager.CreateInstance(ConnectionString);

			try
			{
				DBManager.CheckConnection(ConnectionString);
			}
			catch(Exception ex)
			{
				// Callers see the underlying database error instead of its wrapper. The bare throw
				// keeps the original stack when there is no inner exception.
				if(ex.InnerException!=null)
					throw ex.InnerException;
				else
					throw;
			}

			string[] dbItems = profile.GetEntryNames(SECTION_DATABASE);
			if(dbItems.Length>0)
			{
				for(int i=0; i<dbItems.Length; i++)
				{
					try
					{
						string tableName = dbItems[i];
						if(tableName.Length==0)
							throw new System.Configuration.ConfigurationException("CheckFile doesnot contains and empty valid entry in the section Files.");

						string replace = profile.GetValue(SECTION_DATABASE, tableName).ToString();
						if(replace.Length==0)
							throw new System.Configuration.ConfigurationException("CheckFile doesnot contains valid value for entry " + tableName + " in the section Database.");

						// Only validates the value's format. A FormatException from it is wrapped
						// at the catch below.
						bool.Parse(replace);

						try
						{
							// The where clause matches no rows, so the query only proves the table
							// can be queried. Any failure, for whatever cause, is reported as
							// DataTableNotFoundException.
							objDBManager.RunQuery("Select * from " + tableName + " where 1=2");
						}
						catch(Exception)
						{
							throw new DataTableNotFoundException(tableName +" not found in the database.");
						}
					}
					catch(ArgumentException)
					{
						throw new System.Configuration.ConfigurationException("CheckFile doesnot contain correct value for the entry " + dbItems[i] + " in the section Files.");
					}
					catch(FormatException)
					{
						throw new System.Configuration.ConfigurationException("CheckFile doesnot contain correct value for the entry " + dbItems[i] + " in the section Files.");
					}
				}
			}				
		}
	}
}
