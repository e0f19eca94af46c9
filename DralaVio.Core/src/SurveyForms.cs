/*
 * Loads one property's answers and attachments for a named survey, imports a project's survey
 * question definitions, and packs the loaded data into a transfer object. Load fills mAnswers and
 * mAttachments, which ToTransferObject reads, so Load has to run first. Load also sets IsModifed
 * when any answer or attachment it checks has no LastSyncDate or has a ModifiedOn value.
 * ImportLookupSurveys inserts or updates question attributes keyed by ComponentId. It also
 * replaces each question's choice list and adds Classification1 values not yet stored.
 */
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.IO;

namespace DralaVio.Core
{
	internal class SurveyForms
	{
		/// <summary>
		/// Answer rows for the loaded UPRN and project, filled by Load and read by
		/// ToTransferObject.
		/// </summary>
		IList<EntityPropertyInformationIXDAZO> mAnswers;
		/// <summary>
		/// Attachments grouped by the ComponentId of the answer row each one references. The key
		/// becomes each file's Reference on export.
		/// </summary>
		IDictionary <String, List<EntityAttachmentWithReference>> mAttachments;

		public string SurveyName { get; private set; }
		public string UPRN { get; private set; }

		public bool IsModifed { get; private set; }

		private class EntityAttachmentWithReference : EntityAttachment
		{
			public string ComponentId { get; set; }
		}

		/// <summary>
		/// Answers are matched by UPRN and project PID, and attachments by address Id and
		/// attachment type. Attachments are checked for changes only when no answer was flagged.
		/// </summary>
		public void Load(Project project, Address address, string surveyName)
		{
			SurveyName = surveyName;
			UPRN = address.UPRN;

			LifespanTableAccess <EntityPropertyInformationIXDAZO> access = LifespanTableAccess<EntityPropertyInformationIXDAZO>.Create();
			LifespanSimpleDatabaseAccess db = LifespanSimpleDatabaseAccess.Create();

			this.mAnswers = access.Find (f => f.UPRN == address.UPRN && f.ProjectId == project.PID);

			IList<EntityAttachmentWithReference> temp =  db.ReadIntoList<EntityAttachmentWithReference>(string.Format (
				"SELECT PI.ComponentId, A.*" 
			+ "\r\n\tFROM Attachment A"
			+ "\r\n\tINNER JOIN PropertyInformationIXDAZO PI ON A.ReferenceID = PI.Id"
			+ "\r\n\tWHERE A.IsDeleted = 0 AND A.PropertyId = {0} AND A.AttachmentType = '{1}'", address.Id, "Project - Property Information"));

			mAttachments = temp.GroupBy (g => g.ComponentId).ToDictionary (k => k.Key, v => v.ToList ());

			foreach (var item in mAnswers)
			{
				if (item.LastSyncDate == null || item.ModifiedOn != null)
				{
					IsModifed = true;
					break;
				}
			}

			if (IsModifed == false)
			{
				foreach (var item in mAttachments.Keys)
				{
					foreach (var attachment in mAttachments[item])
					{
						if (attachment.LastSyncDate == null || attachment.ModifiedOn != null)
						{
							IsModifed = true;
							break;
						}
					}
				}
			}

		}

		public void ImportLookupSurveys (Project project, LifespanSharedConnection connection, IList<TransferGenericSurveyQuestion> questions)
		{
			LifespanTableAccess <EntityLookupAttributeIXDAZO> accessA = LifespanTableAccess<EntityLookupAttributeIXDAZO>.Create(connection);
			LifespanTableAccess <EntityLookupValueIXDAZO> accessV = LifespanTableAccess<EntityLookupValueIXDAZO>.Create(connection);
			LifespanTableAccess <EntityLookupClassification1IXDAZO> accessC = LifespanTableAccess<EntityLookupClassification1IXDAZO>.Create(connection);

			HashSet <string> classifications = Classifications (accessC, project.PID);

			// ToDictionary throws if two stored attributes for the project share a ComponentId.
			IDictionary <string, EntityLookupAttributeIXDAZO> questionLookup = accessA.Find (f => f.ProjectId == project.PID).ToDictionary (k => k.ComponentId, v => v);

			foreach (TransferGenericSurveyQuestion question in questions)
			{
				if (questionLookup.ContainsKey(question.QuestionId))
				{
					EntityLookupAttributeIXDAZO attribute = questionLookup[question.QuestionId];
					attribute.Classification1 = question.Classification1;
					attribute.Classification2 = question.Classification2;
					attribute.Classification3 = question.Classification3;
					attribute.IsEnabled = question.IsEnabled;
					attribute.IsMandatory = question.IsMandatory;
					attribute.MaxPhotosAllowed = (int)question.MaxPhotosAllowed;
					attribute.ProjectId = project.PID;
					attribute.Name = question.Name;
					attribute.InputType = (InputType)(int)question.InputType;
					accessA.Update(attribute);
				}
				else
				{
					EntityLookupAttributeIXDAZO attribute = new EntityLookupAttributeIXDAZO() {
						ComponentId = question.QuestionId,
						Classification1 = question.Classification1,
						Classification2 = question.Classification2,
						Classification3 = question.Classification3,
						InputType = (InputType)(int)question.InputType,
						IsEnabled = question.IsEnabled,
						IsMandatory = question.IsMandatory,
						MaxPhotosAllowed = (int)question.MaxPhotosAllowed,
						Name = question.Name,
						ProjectId = project.PID
					};

					accessA.Insert(attribute);
					// Adding the new attribute to the lookup makes a QuestionId repeated later in
					// the same list update it rather than insert it again.
					questionLookup[question.QuestionId] = attribute;
				}


				// Choices are replaced, not merged. Every value row with this ComponentId is
				// deleted, then the choices are inserted in order, so ["Good","Fair","Poor"] get
				// ListOrder 1, 2 and 3.
				accessV.Delete(d => d.ComponentId == question.QuestionId);

				int len = 1;

				foreach (string value in question.Choices)
				{
					accessV.Insert(new EntityLookupValueIXDAZO()
					{
						ComponentId = question.QuestionId,
						ListOrder = (short)(len++),
						Name = value
					});
				}

				if (!classifications.Contains(question.Classification1))
				{
					accessC.Insert(new EntityLookupClassification1IXDAZO()
					{
						ProjectId = project.PID,
						Classification1 = question.Classification1
					});

					// The set grows with each insert, so a classification shared by several
					// questions is inserted only once.
					classifications.Add(question.Classification1);
				}

			}
		}

		public void ImportSurvey(Project project, LifespanSharedConnection connection, TransferGenericSurvey survey)
		{
			if (survey != null && project != null)
			{
			}
		}

		/// <summary>
		/// Returns the distinct Classification1 values already stored for the project.
		/// </summary>
		private HashSet <string> Classifications (LifespanTableAccess <EntityLookupClassification1IXDAZO> access, int projectID)
		{
			HashSet <string> result = new HashSet <string>();

			foreach (EntityLookupClassification1IXDAZO item in access.Find(f => f.ProjectId == projectID))
			{
				if (result.Contains(item.Classification1) == false)
				{
					result.Add(item.Classification1);
				}
			}

			return result;
		}

		/// <summary>
		/// Files are read and Base64-encoded one after another. Only the file name part is sent, so
		/// 'photos/roof.jpg' goes as 'roof.jpg'.
		/// </summary>
		public async Task <TransferGenericSurvey> ToTransferObject ()
		{
			Utility util = new Utility ();

			TransferGenericSurvey survey = new TransferGenericSurvey (SurveyName, UPRN);

			foreach (EntityPropertyInformationIXDAZO item in this.mAnswers)
			{
				survey.Answers.Add(new TransferGenericSurveyAnswer()
				{
					Reference = item.ComponentId,
					Value = item.Answer,
					Comment = item.Comments
				});
			}

			foreach (string imageSet in mAttachments.Keys)
			{
				foreach (EntityAttachmentWithReference image in mAttachments[imageSet])
				{
					survey.SurveyFiles.Add(new TransferInlineFileForSurvey()
					{
						Filename = System.IO.Path.GetFileName(image.FileName),
						Description = image.Description,
						Contents = await util.FileToBase64 (image.FileName),
						Reference = imageSet
					});
				}
			}

			return survey;
		}



	}
}
