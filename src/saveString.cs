/*
 * Sets string fields in a backend class. It overwrites every record whose searchKey field equals
 * searchValue, or creates a new record when either search variable is none or the query finds
 * nothing. Finish runs as soon as the request starts, and no events are sent.
 */
using UnityEngine;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
		[ActionCategory("MBaaS Nifty")]

		public class SaveString : FsmStateAction
		{

				[RequiredField]
				public FsmString className;
				public FsmString searchKey;
				public FsmString searchValue;

				[CompoundArray("Count", "Set Key", "Set Value")]
				public FsmString[] key;
				public FsmString[] value;

				public override void Reset ()
				{
						className = null;
						searchKey = null;
						searchValue = null;
						key = new FsmString[1];
						value = new FsmString[1];
                }

				public override void OnEnter ()
				{
      
						// Only IsNone is tested here, so a search pair that is set but empty still
						// goes through the query.
						if (searchKey.IsNone || searchValue.IsNone) {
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
										if (objList.Count > 0) {
												for (int j=0; j<objList.Count; j++) {
														for (int i=0; i<key.Length; i++) {
																objList [j] [key [i].Value] = value [i].Value;
														}
														// Unlike DoNewSave, a matched record is saved here
														// even when the key array is empty.
														objList [j].SaveAsync ();
												}
												Debug.Log ("Overwrite Record!!");
										} else {   
												DoNewSave ();
										}
								}

                        });

				}

				void DoNewSave ()
				{
						NCMB.NCMBObject obj = new NCMB.NCMBObject (className.Value);
					
						for (int i = 0; i < key.Length; i++) {
								obj [key [i].Value] = value [i].Value;
						}
						if (key.Length > 0) {
								obj.SaveAsync ();
								Debug.Log ("save new Record!!");
						}
				}

		}
}
