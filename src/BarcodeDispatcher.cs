/*
 * Routes each barcode read from the scanner to one listener and turns scanned codes into screens.
 * BarcodeDispatcher is one shared instance. Assigning its Barcode subscribes onRead, which hands
 * every read to the passive listener if a screen has registered one, and otherwise to the active
 * listener. ActiveBarcodeListener parses the text with ScanningContext and branches on the scan
 * type. It looks up worksheets, barrels, wine or barrel groups through MobileInterface and opens
 * the matching form modally. Job handling ends by installing a fresh ActiveBarcodeListener through
 * Scanning.Active.
 */
using System;
using System.Windows.Forms;
using Barcode;
using Symbol.Barcode;
using Symbol.Generic;
using PistolGrip;
using PistolGrip.ixlalio;


namespace PistolGrip
{
	// The dispatcher is implemented as a singleton accessible from any screen.
	// A screen in passive mode calls passiveMode(this); activeMode()
	// clears the passive listener again.
	internal class BarcodeDispatcher
	{
		/// <summary>
		/// Created on the first GetInstance call and shared from then on.
		/// </summary>
		static BarcodeDispatcher instance;  // singleton

		private ActiveBarcodeListener active;
		private BarcodeListener passive;
		private Barcode.Barcode barcode;

		private MobileInterface mi;

		public Barcode.Barcode Barcode 
		{ 
			get 
			{
				return barcode; 
			}
			set 
			{
				this.barcode = value;
				// Reads reach the dispatcher only after a reader is assigned here; each assignment
				// adds onRead to the given reader's OnRead event.
				this.barcode.OnRead += new ReadEventHandler(onRead);
			}
		}

		public ActiveBarcodeListener Active
		{
			set
			{
				this.active = value;
			}
		}

		private void onRead(object sender, ReaderData readerData)
		{
			// A registered passive listener takes precedence, so while a screen is in passive mode
			// the active listener receives no reads.
			if (passive != null)
			{
				passive.onBarcodeRead(readerData);
			}
			else
			{
				active.onBarcodeRead(readerData);
			}
		}

		BarcodeDispatcher(MobileInterface mi) 
		{
			this.mi = mi;
			// Starting with an active listener means reads are handled before any screen has
			// called passiveMode or activeMode.
			this.active = new ActiveBarcodeListener(mi);
		}

		public static BarcodeDispatcher GetInstance(MobileInterface mi)
		{
			// Only the first call constructs the instance, so the mi passed on any later call is
			// ignored.
			if (instance == null)
			{
				instance = new BarcodeDispatcher(mi);
			}
			return instance;
		}

		public void passiveMode(BarcodeListener bl) 
		{
			this.Passive = bl;
		}

		public void activeMode()
		{
			this.Passive = null;
		}

		protected BarcodeListener Passive
		{
			set 
			{
				this.passive = value;
			}
			get 
			{
				return this.passive;
			}
		}
	}

	internal class ActiveBarcodeListener : BarcodeListener
	{
		private MobileInterface mi; 
		/// <summary>
		/// Remembered so that assignAssetIdToBarrel, run later as the BarrelSearchForm callback,
		/// knows which scanned code to attach.
		/// </summary>
		private string lastAssetId;

		public ActiveBarcodeListener(MobileInterface mi)
		{
			this.mi = mi;
		}

		public void onBarcodeRead(Symbol.Barcode.ReaderData readerData)
		{
			ScanningContext sc = new ScanningContext(readerData.Text);
			string codeValue = sc.CodeValue;

			mi.log("Have data in onBarcodeRead as = " + readerData.Text);

			// Each handled type returns at once; a scan type matching none of these checks falls
			// through after the log line with no action.
			if (sc.ScanType == ScanType.ASSET)
			{
				handleScanAsset(codeValue);
				return;
			} 

			// This is a scan type from earlier.  Processing not defined.
			if (sc.ScanType == ScanType.MULTI_ASSET)
			{
				return;
			} 

			// This is a scan type from earlier.  Processing not defined.
			if (sc.ScanType == ScanType.SINGLE_ASSET)
			{
				return;
			} 

			if (sc.ScanType == ScanType.ASSIGN_MULTIPLE)
			{
				handleAssignMultipleAsset(codeValue);
				return;
			} 

			if (sc.ScanType == ScanType.WORKSHEET)
			{
				handleScanWorksheet(codeValue);
				return;
			} 

			if (sc.ScanType == ScanType.FIXED_LOCATION)
			{
				handleFixedLocation(codeValue);
				return;
			} 
		}

		public void handleFixedLocation(string data) 
		{
		}

		public void handleScanWorksheet(string data) 
		{
			ixlalio.WorksheetDTO dto = mi.locateWorksheet(data);

			if (dto == null)
			{
				MessageBox.Show("Worksheet not found", "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Stop, 
					MessageBoxDefaultButton.Button1);
				return;
			}

			if (dto.jobs == null) 
			{
				MessageBox.Show("No jobs assigned to worksheet", "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Stop,
					MessageBoxDefaultButton.Button1);
				return;
			}

			// choose a job the user needs to do.  Go under the assumption that
			// only one task will be to-do.  There is no reason why there needs to
			// be a restriction on the jobs that need to be done under one WO
			int actionableCount = 0;
			JobDTO jdto = null;
			// The loop counts actionable jobs and keeps the last one seen. For jobs A, B and C
			// where only B is actionable, the count is 1 and B opens directly; two or more go to
			// the picker instead.
			foreach (JobDTO job in dto.jobs) 
			{
				if (job.actionable) 
				{
					actionableCount ++;
					jdto = job;
				}
			}

			if (actionableCount == 1)
			{
				onJobSelected(jdto);
			}
			else if (actionableCount > 1)
			{
				JobSelectForm jsf = new JobSelectForm(dto.jobs, 
					(dto != null) ? data : null );
				// The picker reports its choice through onJobSelected, so a picked job follows the
				// same route as a single actionable one.
				jsf.JobSelectHandler = new JobSelectEventHandler(onJobSelected);
				jsf.ShowDialog();
				jsf.Dispose();
			}
			else 
			{
				MessageBox.Show("No actionable jobs found. They may already be completed.", 
					"No jobs", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}
		}

		public void onJobSelected(JobDTO job) 
		{
			// A null job shows a message and a completed job is refused; otherwise job.type picks
			// the form, and any type other than VRFY or ASOC opens GenericJobForm.
			if (job == null)
			{
				MessageBox.Show("This job has no scannable action that needs to be taken.",
					"No scannable action", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}
			else if (job.completed)
			{
				MessageBox.Show("This job has already been completed",
					"Job already completed", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}
			else if (job.type == "VRFY")
			{
				VerifyJobForm vjf = new VerifyJobForm(job);
				vjf.ShowDialog();
				vjf.Dispose();
			}
			else if (job.type == "ASOC")
			{
				AssocJobForm ajf = new AssocJobForm(job);
				ajf.ShowDialog();
				ajf.Dispose();
			}
			else 
			{
				GenericJobForm gjf = new GenericJobForm(job);
				gjf.ShowDialog();
				gjf.Dispose();
			}
			// A job form leaves itself as the passive listener; the screen beneath reads with the
			// active one again.
			Scanning.Active = new ActiveBarcodeListener(mi);
		}

		protected Form handleScanMultipleAssets(JobDTO job)
		{
			return null;
		}

		protected Form handleScanAsset(string assetId)
		{
			lastAssetId = assetId;
			// The result picks the branch: 0 does nothing, -1 looks the code up as a barrel, a
			// positive value is passed to locateWine as the wine id, and a value below -1 matches
			// no branch. Every path returns null.
			int checkResult = mi.checkForContents(assetId);
			if (checkResult == 0) 
			{
				// should never happen?
			} 
			else if (checkResult == -1) 
			{
				ixlalio.BarrelDTO dto = mi.locateBarrel(assetId);
				if (dto == null)
				{
					DialogResult dr = MessageBox.Show("No barrel was found linked to the barcode "
						+ assetId + ". Would you like to associate it to an existing barrel?", "Not found", 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2);
					if (dr == DialogResult.Yes) 
					{
						// The search form calls assignAssetIdToBarrel with its result, which links
						// lastAssetId to the chosen barrel.
						BarrelSearchForm bsf = new BarrelSearchForm(MobileInterface.GetInstance());
						bsf.ResultEventHandler = new BarrelResultEventHandler( assignAssetIdToBarrel);
						bsf.ShowDialog();
						bsf.Dispose();
					}
					else
					{
						return null;
					}
				}
				else 
				{
					BarrelForm bf = new BarrelForm(this.mi, dto);
					bf.ShowDialog();
					bf.Dispose();
				}
			} 
			else if (checkResult > 0) 
			{
				WineDTO dto = mi.locateWine(checkResult);
				if (dto == null) 
				{
					// should never happen
					return null;
				}
				WineForm wf = new WineForm(dto);
				wf.ShowDialog();
				wf.Dispose();
			}

			return null;
		}

		protected void handleAssignMultipleAsset(string vbgId) 
		{
			// Convert.ToInt16 throws FormatException on non-numeric text and OverflowException
			// outside -32768 to 32767, for example on "40000".
			int id = Convert.ToInt16(vbgId);
			ixlalio.BarrelGroupDTO dto = mi.locateGroupWithAssets(id);
			if (dto == null)
			{
				return;
			} 
			VBGLoadupForm vlf = new VBGLoadupForm(mi, dto);
			vlf.ShowDialog();
		}

		private void assignAssetIdToBarrel(BarrelSearchResult result)
		{
			// A null result leaves the barcode unassigned and opens no form.
			if (result != null)
			{
				mi.assignAssetId(result.id, lastAssetId);
				// The barrel is fetched by id after assignAssetId, so the form is built from data
				// read after the change.
				ixlalio.BarrelDTO dto = mi.locateBarrel(result.id);
				BarrelForm bf = new BarrelForm(this.mi, dto);
				bf.ShowDialog();
				bf.Dispose();
			}
		}
	}
}
