/*
 * Fetches a page of records from a backend class, optionally sorted by orderKey and offset by
 * skip. It copies the searchKey field of the i-th record into value1[i] and, when searchSubKey is
 * set, that record's sub field into value2[i]. The number of value1 slots becomes the query limit,
 * so the array length sets the page size. isSuccess follows a non-empty page, and isFailure
 * follows an error or an empty page. Finish is not called.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace HutongGames.PlayMaker.Actions
{
		[ActionCategory("MBaaS Nifty")]

		public class StoreStringArray : FsmStateAction
		{
				public enum OrderBy
				{
					None,
					Descending,
					Ascending,
				}

				[RequiredField]
				public FsmString className;
				[RequiredField]
				public FsmString orderKey;
				/// <summary>
				/// None adds no ordering call to the query.
				/// </summary>
				public OrderBy orderBy;
				[RequiredField]
				public FsmString searchKey;
				public FsmString searchSubKey;
				public FsmInt skip;
				[CompoundArray("Limit", "store Value", "store Sub Value")]
				public FsmString[] value1;
				public FsmString[] value2;
				[RequiredField]
				public FsmEvent isSuccess;
				[RequiredField]
				public FsmEvent isFailure;
				
				public override void Reset()
				{
						className = null;
						orderKey = null;
						orderBy = OrderBy.None;
						searchKey = null;
						searchSubKey = null;
						skip = null;
						value1 = new FsmString[1];
						value2 = new FsmString[1];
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

						if (orderBy == OrderBy.Ascending) {
								query.OrderByAscending (orderKey.Value);
						} else if (orderBy == OrderBy.Descending) {
								query.OrderByDescending (orderKey.Value);
						} 
						// For example, five value slots ask for at most five records.
						query.Limit = value1.Length;
						if (!skip.IsNone || skip.Value > 0) {
								query.Skip = skip.Value;
						}
				
						query.FindAsync ((List<NCMB.NCMBObject> objList, NCMB.NCMBException e) => {
								if (e == null) {
										if (objList.Count != 0) {
												// Both bounds are needed because the result may hold
												// fewer records than the limit. Slots past the
												// result keep their old values, and a record missing
												// a key only logs a message.
												for (int i = 0; i < value1.Length && i < objList.Count; i++) {
														if (objList [i].ContainsKey (searchKey.Value)) {
																value1 [i].Value = Convert.ToString (objList [i] [searchKey.Value]);
														} else {
																Debug.Log ("not " + searchKey.Value + " Key");
														}
														if (!searchSubKey.IsNone) {
																if (objList [i].ContainsKey (searchSubKey.Value)) {
																		value2 [i].Value = Convert.ToString (objList [i] [searchSubKey.Value]);
																} else {
																		Debug.Log ("not " + searchSubKey.Value + " Sub Key");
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
