/*
 * Writes one string field and one int field, named by stringKey and intKey, into a backend class.
 * It writes them either onto every record whose searchKey field equals searchValue or onto a new
 * record. OnEnter chooses a new record when either search variable is none, the key is null, or
 * the value is null or empty. Do falls back to DoNewSave when the query finds nothing. isSuccess
 * is sent once the update or save has been started, not when it completes, and isFailure is sent
 * only on a query error.
 */
using UnityEngine;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
		[ActionCategory("MBaaS Nifty")]

		public class SaveStringOrInt : FsmStateAction
		{

				[RequiredField]
				public FsmString className;
				public FsmString searchKey;
				public FsmString searchValue;
				public FsmString stringKey;
				public FsmString intKey;

				[CompoundArray("Count", "store String Value", "store Int Value")]
				public FsmString[] stringValue;
				public FsmInt[] intValue;
		
				public FsmEvent isSuccess;
				public FsmEvent isFailure;

				public override void Reset ()
				{
						className = null;
						searchKey = null;
						searchValue = null;
						stringKey = null;
						intKey = null;
						stringValue = new FsmString[1];
						intValue = new FsmInt[1];
						isSuccess = null;
						isFailure = null;
				}

				public override void OnEnter ()
				{
					  
						if (searchKey.IsNone || searchValue.IsNone || searchKey.Value == null || string.IsNullOrEmpty (searchValue.Value)) {
								DoNewSave ();
						} else {
								Do ();
						}
						Finish ();
				}

				void Do ()
				{
						NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject> (className.Value);
						query.WhereEqualTo (searchKey.Value, searchValue.Value);

						query.FindAsync ((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) => {
							if (e == null) {
								if (objList.Count != 0) {
									for (int j = 0; j < objList.Count; j++) {
										// Every entry writes to the same two keys, so each record
										// keeps the last entry's values; for example, with three
										// entries the string and int at index 2 remain.
										for (int i = 0; i < stringValue.Length; i++) {
											if (!stringKey.IsNone && stringKey.Value != null) {
												objList [j] [stringKey.Value] = stringValue [i].Value;
											}
											if (!intKey.IsNone && intKey.Value != null) {
												objList [j] [intKey.Value] = intValue [i].Value;
											}
										}
										objList [j].SaveAsync ();
									}
									Debug.Log ("Overwrite Record!!");
									Fsm.Event (isSuccess);
								} else {   
									DoNewSave ();
								}
							} else {
								Debug.Log ("ERROR !!");
								Fsm.Event (isFailure);
							}
						});

				}

				void DoNewSave ()
				{
						NCMB.NCMBObject obj = new NCMB.NCMBObject (className.Value);

						for (int i = 0; i < stringValue.Length; i++) {
								// Each field is written when its key is set and has a value.
								if (!stringKey.IsNone && stringKey.Value != null) {
										obj [stringKey.Value] = stringValue [i].Value;
								}
								if (!intKey.IsNone && intKey.Value != null) {
										obj [intKey.Value] = intValue [i].Value;
								}
						}

						// With an empty stringValue array nothing is saved and no event is sent,
						// so the state has no event to leave through.
						if (stringValue.Length > 0) {
								obj.SaveAsync ();
								Debug.Log ("save new Record!!");
								Fsm.Event (isSuccess);
						}

				}
		}
}
