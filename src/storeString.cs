/*
 * Queries a backend class for records whose searchKey field equals searchValue, and copies each
 * listed key's field as a string into the value variable at the same index. isSuccess follows a
 * query with at least one match, and isFailure follows an error or an empty result. Finish is
 * never called, so the state leaves only through these events.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace HutongGames.PlayMaker.Actions
{
		[ActionCategory("MBaaS Nifty")]
		
		public class StoreString : FsmStateAction
		{
            
				[RequiredField]
				public FsmString className;
				[RequiredField]
				public FsmString searchKey;
				[RequiredField]
				public FsmString searchValue;
				[RequiredField]
				[CompoundArray("Count", "search Key", "Store Value")]
		
				public FsmString[] key;
				public FsmString[] value;
			
				[RequiredField]
				public FsmEvent isSuccess;
				[RequiredField]
				public FsmEvent isFailure;
				
				public override void Reset ()
				{
						
						className = null;
						searchKey = null;
						searchValue = null;
						key = new FsmString[1];
						value = new FsmString[1];
						isSuccess = null;
						isFailure = null;
				}

				public override void OnEnter ()
				{
						Do ();
				}

				void Do ()
				{
						NCMB.NCMBQuery<NCMB.NCMBObject> query = new NCMB.NCMBQuery<NCMB.NCMBObject> (className.Value);
						query.WhereEqualTo (searchKey.Value, searchValue.Value);

						query.FindAsync ((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) => {
								if (e == null) {
										if (objList.Count != 0) {
												for (int j = 0; j < objList.Count; j++) {
														for (int i = 0; i < key.Length; i++) {
																// A key missing from a record leaves its value
																// variable unchanged. Across several matches, the
																// last record that holds a key sets the value.
																if (objList [j].ContainsKey (key [i].Value)) {
																		value [i].Value = Convert.ToString (objList [j] [key [i].Value]);
																}
														}
												}
												Fsm.Event (isSuccess);
										} else {
												Fsm.Event (isFailure);
										}
								} else {
										Fsm.Event (isFailure);
								}
                        });
				}
		}
}
