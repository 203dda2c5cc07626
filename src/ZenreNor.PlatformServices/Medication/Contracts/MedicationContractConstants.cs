namespace ZenreNor.PlatformServices.Medication.Contracts
{
    /// <summary>
    /// Holds all constants for a specific service.
    /// </summary>
    public static class MedicationContractConstants
    {
        /// <summary>
        /// Groups the names for the administer action record class. Every string below is matched
        /// by value on the other side of the contract, so changing a value breaks callers even when
        /// the code still compiles.
        /// </summary>
        public static class AdministerAction
        {
            /// <summary>
            /// Class ids are looked up by exact string. Because this is a const, consumers compile
            /// the value into their own assemblies, so a change only takes effect after they are
            /// rebuilt.
            /// </summary>
            public const string ClassId = "MEDICAT_INFADMACT";

            /// <summary>
            /// Command names are sent between client and service as plain strings. The value, not
            /// the member name, is what both sides must agree on.
            /// </summary>
            public static class Commands
            {
                #region Client Commands

                /// <summary>
                /// Register the intent to approve a medication administration that required an double control.
                /// </summary>
                public const string DoubleApprovalRequiredCommand = "Commands.AdministerAction.DoubleApprovalRequired";

                /// <summary>
                /// Determines whether administration double approval with scan was required.
                /// </summary>
                public const string DoubleApprovalWithScanRequiredCommand = "Commands.AdministerAction.DoubleApprovalWithScanRequired";

                /// <summary>
                /// Command to indicate there can be added notes to the administration item..
                /// </summary>
                public const string CanAddNoteCommand = "Commands.AdministerAction.CanAddNoteCommand";

                #endregion
            }

            /// <summary>
            /// Each template name is built with nameof, so its value always equals the member name.
            /// Renaming the member therefore changes the value that goes over the wire.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the AdministerAction class.
                /// </summary>
                public const string AdministerActionDataTemplate = nameof(AdministerActionDataTemplate);

                /// <summary>
                /// Specify the DataTemplates for the AdministerAction class.
                /// </summary>
                public const string AdministerActionDataTemplate2 = nameof(AdministerActionDataTemplate2);

                /// <summary>
                /// Has the same value as the template of the same name in Draft below. Either
                /// member resolves to the same template.
                /// </summary>
                public const string AdministerActionDraftDataTemplate = nameof(AdministerActionDraftDataTemplate);
            }

            /// <summary>
            /// Draft holds its own class id and names, kept apart from the committed record above.
            /// </summary>
            public static class Draft
            {
                /// <summary>
                /// This id differs from the parent ClassId, so a draft must be addressed by this
                /// value, not the committed one.
                /// </summary>
                public const string ClassId = "MEDICAT_ADMACTDRFT";

                /// <summary>
                /// Values here start with a different prefix from the parent commands, so the two
                /// sets cannot collide.
                /// </summary>
                public static class Commands
                {
                    #region Client Commands

                    /// <summary>
                    /// Register the intent to approve a medication administration that required an double control.
                    /// </summary>
                    public const string CanApprove = "Commands.AdministerActionDraft.CanApprove";

                    /// <summary>
                    /// Has no separate summary. It follows the prefix pattern of the line above.
                    /// </summary>
                    public const string CanAddNote = "Commands.AdministerActionDraft.CanAddNote";

                    #endregion
                }

                /// <summary>
                /// Same rule as the parent templates: the value equals the member name because of
                /// nameof.
                /// </summary>
                public static class DataTemplates
                {
                    /// <summary>
                    /// Specify the DataTemplates for the AdministerAction class.
                    /// </summary>
                    public const string AdministerActionDraftDataTemplate = nameof(AdministerActionDraftDataTemplate);
                }

                /// <summary>
                /// The value equals the member name and is the same string as the draft view listed
                /// in the parent Views.
                /// </summary>
                public static class Views
                {
                    /// <summary>
                    /// Specify the View(s) for the AdministerAction Draft class.
                    /// </summary>
                    public const string AdministerActionDraft = nameof(AdministerActionDraft);
                }
            }

            /// <summary>
            /// Field names here come from nameof, so each value is its own member name. Renaming a
            /// member renames the field on the wire.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Specify the fields for the AdministerAction class.
                /// </summary>
                public const string InfusionActionItem = nameof(InfusionActionItem);
                /// <summary>
                /// The following values are literally their member names. Do not change them
                /// without changing the record class they refer to.
                /// </summary>
                public const string Title = nameof(Title);
                public const string Administration = nameof(Administration);
                public const string BatchNumber = nameof(BatchNumber);
                public const string AdministrationNotes = nameof(AdministrationNotes);
                public const string PrescriptionNotifications = nameof(PrescriptionNotifications);
                /// <summary>
                /// The same three flags, IsApproved, IsAdministered and IsDispensed, also exist on
                /// AdministrationItem. The values are identical strings, but they belong to
                /// different classes.
                /// </summary>
                public const string IsApproved = nameof(IsApproved);
                public const string IsAdministered = nameof(IsAdministered);
                public const string IsDispensed = nameof(IsDispensed);
            }

            /// <summary>
            /// View values equal their member names.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the AdministerActionclass.
                /// </summary>
                public const string AdministerAction = nameof(AdministerAction);
                /// <summary>
                /// Same string as Draft.Views.AdministerActionDraft. Both members name one view.
                /// </summary>
                public const string AdministerActionDraft = nameof(AdministerActionDraft);
            }
        }

        /// <summary>
        /// Groups the names for the administration record class. Several of its field values are
        /// not the member name, so look up the literal value and do not assume it matches.
        /// </summary>
        public static class Administration
        {
            /// <summary>
            /// Matched by exact string, and compiled into consumers as a const.
            /// </summary>
            public const string ClassId = "MEDICAT_DEELLST";

            /// <summary>
            /// All values share the "Commands.Administration." prefix.
            /// DoubleApprovalRequiredCommand has its own value here, distinct from the
            /// AdministerAction command with the same member name.
            /// </summary>
            public static class Commands
            {
                #region Client Commands

                /// <summary>
                /// Register the intent to administer a medication.
                /// </summary>
                public const string AdministerCommand = "Commands.Administration.Administer";

                /// <summary>
                /// Register the intent to administer a medication with a scan.
                /// </summary>
                public const string AdministerWithScanCommand = "Commands.Administration.AdministerWithScan";

                /// <summary>
                /// Register the intent not to administer a medication.
                /// </summary>
                public const string DoNotAdministerCommand = "Commands.Administration.DoNotAdminister";

                /// <summary>
                /// Register the intent to undo an administration.
                /// </summary>
                public const string UndoCommand = "Commands.Administration.Undo";

                /// <summary>
                /// Register the intent to move an administration.
                /// </summary>
                public const string MoveCommand = "Commands.Administration.Move";

                /// <summary>
                /// Register the intent to approve a medication administration that required an double control.
                /// </summary>
                public const string DoubleApprovalRequiredCommand = "Commands.Administration.DoubleApprovalRequired";

                /// <summary>
                /// Register the intent to administer a medication without double approval.
                /// </summary>
                public const string AdministerWithoutDoubleApprovalCommand =
                    "Commands.Administration.AdministerWithoutDoubleApproval";

                /// <summary>
                /// Register the intent to approve an administration.
                /// </summary>
                public const string ApproveAdministrationCommand = "Commands.Administration.ApproveAdministration";

                #endregion
            }

            /// <summary>
            /// The value equals the member name through nameof.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the Administration class.
                /// </summary>
                public const string AdministrationDataTemplate = nameof(AdministrationDataTemplate);
            }

            /// <summary>
            /// Only the draft class id is defined for this class. No draft views or fields are
            /// named here.
            /// </summary>
            public static class Draft
            {
                /// <summary>
                /// Differs from the parent ClassId. Address drafts by this value.
                /// </summary>
                public const string ClassId = "MEDICAT_DEELLSTDRAFT";
            }

            /// <summary>
            /// Mixed convention: some values come from nameof, while others are literals that
            /// differ from the member name, such as IsAdministered and Prescription. Always use the
            /// member, never its name, as the key.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The infusion input type code of the administration.
                /// </summary>
                public const string InfusionInputTypeCode = nameof(InfusionInputTypeCode);

                /// <summary>
                /// Specify the Primitive fields for the administration class.
                /// </summary>
                public const string IsAdministered = "Toegediend";

                /// <summary>
                /// Indicates whether a patient administration is marked as not administered.
                /// </summary>
                public const string IsDoNotAdminister = "NietToegediend";

                /// <summary>
                /// The administrationStatus code.
                /// </summary>
                public const string AdministrationStatusCode = "ToedieningsStatusCode";

                /// <summary>
                /// Retrieves the state of the administration.
                /// </summary>
                public const string AdministrationState = "AdministrationState";

                /// <summary>
                /// Retrieves the administration date and time.
                /// </summary>
                public const string AdministrationDateTime = "ToedienDatumTijd";

                /// <summary>
                /// Retrieves the administration notes.
                /// </summary>
                public const string AdministrationNotes = "AdministrationNotes";

                /// <summary>
                /// Retrieves the information contained in the currently highlighted notifications for this administration split up in a name and date component.
                /// </summary>
                public const string PrescriptionNotifications = "PrescriptionNotifications";

                /// <summary>
                /// Retrieves the prescription of the administration.
                /// </summary>
                public const string Prescription = "MO";

                /// <summary>
                /// Retrieves the amount property of the administration
                /// </summary>
                public const string Amount = "Amount";

                /// <summary>
                /// The Rate field.
                /// </summary>
                public const string Rate = "Rate";

                /// <summary>
                /// The Dosage field.
                /// </summary>
                public const string Dosage = "Dosage";

                /// <summary>
                /// The name of the field containing the total dosage, can only be filled when an infusion application preference is set
                /// </summary>
                public const string TotalDosage = "TotalDosage";

                /// <summary>
                /// The Volume field.
                /// </summary>
                public const string Volume = "Volume";

                /// <summary>
                /// Retrieves the batchnumer of the administration.
                /// </summary>
                public const string BatchNumber = "BatchNumber";
            }

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the administration class.
                /// </summary>
                public const string Administration = nameof(Administration);
            }
        }

        /// <summary>
        /// Holds the category that groups administration groups.
        /// </summary>
        public static class AdministrationCategory
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_ADMINCAT";

            /// <summary>
            /// These literals happen to equal their member names, but they are written as plain
            /// strings, so renaming a member leaves the value unchanged.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Retrieves the collection of administration groups of a Administration Category.
                /// </summary>
                public const string Groups = "Groups";

                /// <summary>
                /// Retrieves the description of the Administration Category.
                /// </summary>
                public const string Title = "Title";
            }
        }

        /// <summary>
        /// An administration group collects administration items and prescriptions under one
        /// medicine description.
        /// </summary>
        public static class AdministrationGroup
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_ADMINGROUP";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the AdministrationGroup class.
                /// </summary>
                public const string AdministrationGroupDataTemplate = nameof(AdministrationGroupDataTemplate);
            }

            /// <summary>
            /// Literal values. Renaming a member does not change them.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Retrieves the medicine description of the administration group.
                /// </summary>
                public const string MedicineDescription = "MedicineDescription";

                /// <summary>
                /// Retrieves the collection of administration items of this administration group.
                /// </summary>
                public const string Items = "Items";

                /// <summary>
                /// Retrieves the current prescription of the administration group.
                /// </summary>
                public const string CurrentPrescription = "CurrentPrescription";

                /// <summary>
                /// Retrieves a collection of prescriptions of this administration group.
                /// </summary>
                public const string Prescriptions = "Prescriptions";

                /// <summary>
                /// Gets or sets datetime of last mutation for prescriptions of the CurrentDay.
                /// Is set when patient is opened and when opened again, if there are no next prescription mutations it will be set to null.
                /// </summary>
                public const string PrescriptionMutationDateTime = "PrescriptionMutationDateTime";

                /// <summary>
                /// Gets or sets datetime of last mutation for administrations of the CurrentDay.
                /// Is set when patient is opened.
                /// </summary>
                public const string AdministrationMutationDateTime = "AdministrationMutationDateTime";

            }
        }

        /// <summary>
        /// Groups the names for a single administration item, whose fields drive the icons and
        /// flags of one entry.
        /// </summary>
        public static class AdministrationItem
        {
            /// <summary>
            /// Matched by exact string like the other class ids, although this member is spelled
            /// with a lower-case first letter.
            /// </summary>
            public const string classId = "MEDICAT_ADMINITEM";

            /// <summary>
            /// All values share the "Commands.AdministrationItem." prefix. UndoCommand here differs
            /// in value from Administration.UndoCommand.
            /// </summary>
            public static class Commands
            {
                #region Client Commands

                /// <summary>
                /// Register the intent to start the bolus of an infusion.
                /// </summary>
                public const string BolusCommand = "Commands.AdministrationItem.Bolus";

                /// <summary>
                /// Register the intent to pause the flow of an infusion.
                /// </summary>
                public const string PauseCommand = "Commands.AdministrationItem.Pause";

                /// <summary>
                /// Register the intent to change the rate of an infusion.
                /// </summary>
                public const string RateCommand = "Commands.AdministrationItem.Rate";

                /// <summary>
                /// Register the intent to start an repeat action of an infusion.
                /// </summary>
                public const string RepeatCommand = "Commands.AdministrationItem.Repeat";

                /// <summary>
                /// Register the intent to resume the flow of an infusion.
                /// </summary>
                public const string ResumeCommand = "Commands.AdministrationItem.Resume";

                /// <summary>
                /// Register the intent to start an infusion.
                /// </summary>
                public const string StartCommand = "Commands.AdministrationItem.Start";

                /// <summary>
                /// Register the intent to stop an infusion.
                /// </summary>
                public const string StopCommand = "Commands.AdministrationItem.Stop";

                /// <summary>
                /// Register the intent to undo an infusion action.
                /// </summary>
                public const string UndoCommand = "Commands.AdministrationItem.Undo";

                /// <summary>
                /// Register the intent to correct an adhoc medication.
                /// </summary>
                public const string CorrectCommand = "Commands.AdministrationItem.Correct";

                #endregion
            }

            /// <summary>
            /// Each template value equals its member name. A later template adds fields to an
            /// earlier one, as the summaries state, so pick the one that carries the fields you
            /// read.
            /// </summary>
            public static class Datatemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the AdministrationItem class.
                /// </summary>
                public const string AdministrationItemDataTemplate = nameof(AdministrationItemDataTemplate);

                /// <summary>
                /// Specify the DataTemplates for the AdministrationItem class.
                /// This includes the AdministrationState which contains the prescription warnings for an administration.
                /// </summary>
                public const string AdministrationItemDataTemplateV2 = nameof(AdministrationItemDataTemplateV2);

                /// <summary>
                /// Specify the DataTemplates for the AdministrationItem class.
                /// This includes the IsApproved and IsDispensed.
                /// </summary>
                public const string AdministrationItemDataTemplateV3 = nameof(AdministrationItemDataTemplateV3);
            }

            /// <summary>
            /// Field values come from nameof, so each one is its own member name.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The infusion of the administration item.
                /// </summary>
                public const string Infusion = nameof(Infusion);

                /// <summary>
                /// The infusion action that will be administered.
                /// </summary>
                public const string InfusionAction = nameof(InfusionAction);

                /// <summary>
                /// The current administration.
                /// </summary>
                public const string CurrentAdministration = nameof(CurrentAdministration);

                /// <summary>
                /// The current dosage.
                /// </summary>
                public const string CurrentDosageOnTime = nameof(CurrentDosageOnTime);

                /// <summary>
                /// The translation for the current dosage.
                /// </summary>
                public const string DosageText = nameof(DosageText);

                /// <summary>
                /// The translation for the time of the administration item.
                /// </summary>
                public const string TimeText = nameof(TimeText);

                /// <summary>
                /// Retrieves the type code of the administration.
                /// </summary>
                public const string ItemTypeCode = nameof(ItemTypeCode);

                /// <summary>
                /// The count of how many times this particular administration item equals the amount of dosages the MO describes.
                /// </summary>
                public const string DosageCount = nameof(DosageCount);

                /// <summary>
                /// Retrieves whether the administration item is administered.
                /// </summary>
                public const string IsAdministered = nameof(IsAdministered);

                /// <summary>
                /// Indicates whether or not the medicine belonging to the prescription that belongs to this administration is allowed for the current patient.
                /// </summary>
                public const string IsAllowed = nameof(IsAllowed);

                /// <summary>
                /// Indicates whether a patient administration is approved.
                /// </summary>
                public const string IsApproved = nameof(IsApproved);

                /// <summary>
                /// Indicates whether a patient administration is dispensed.
                /// </summary>
                public const string IsDispensed = nameof(IsDispensed);

                /// <summary>
                /// Indicates that the calculation of the dispensing was started
                /// and it is still in progress.
                /// </summary>
                public const string IsDispensing = nameof(IsDispensing);

                /// <summary>
                /// Indicates that the user is not allowed to tap on the administration clock.
                /// </summary>
                public const string IsInactive = nameof(IsInactive);

                /// <summary>
                /// Indicates that the administration in this administration item does not have to be administered according to the prescription.
                /// </summary>
                public const string IsNotAdministered = nameof(IsNotAdministered);
                /// <summary>
                /// Has no summary. Its value is its member name.
                /// </summary>
                public const string StatusInformationCode = nameof(StatusInformationCode);

                /// <summary>
                /// Indicates the adhoc prescription that this administration item administers.
                /// </summary>
                public const string AdhocIcon = nameof(AdhocIcon);

                /// <summary>
                /// Indicates if there are extra administrations planned.
                /// </summary>
                public const string ExtraAdministrationIcon = nameof(ExtraAdministrationIcon);

                /// <summary>
                /// Has no summary. Its value is its member name.
                /// </summary>
                public const string SlaveToHardwareIcon = nameof(SlaveToHardwareIcon);

                /// <summary>
                /// Indicates the prescription that is prescribed at a specific time.
                /// </summary>
                public const string FixedTimeIcon = nameof(FixedTimeIcon);

                /// <summary>
                /// Indicates the status of the administration.
                /// </summary>
                public const string StatusIcon = nameof(StatusIcon);

                /// <summary>
                /// Deprecated old enum value, this icon will not be shown anymore.
                /// </summary>
                public const string NotAdministeredIcon = nameof(NotAdministeredIcon);

                /// <summary>
                /// Indicates if notes are added to the administration.
                /// </summary>
                public const string NotesIcon = nameof(NotesIcon);

                /// <summary>Indicates the type of the prescription.</summary>
                public const string PrescriptionTypeIcon = nameof(PrescriptionTypeIcon);

                /// <summary>
                /// Retrieves the location of the patient.
                /// </summary>
                public const string Location = nameof(Location);

                /// <summary>
                /// Retrieves the admnistration group of the administration item.
                /// </summary>
                public const string Group = nameof(Group);
            }

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the AdministrationItem class.
                /// </summary>
                public const string AdministrationItem = nameof(AdministrationItem);
            }
        }

        /// <summary>
        /// Holds single-letter codes for the type of an administration item.
        /// </summary>
        public static class AdministrationItemType
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_ADMITEMTYPE";

            /// <summary>
            /// Codes are compared as exact, case-sensitive strings. Each letter must stay unique
            /// within this set, or two preferences become indistinguishable.
            /// </summary>
            public static class Codes
            {
                /// <summary>
                /// Represents the code for the default application preference.
                /// </summary>
                public const string Default = "D";

                /// <summary>
                /// Represents the code for the empty application preference.
                /// </summary>
                public const string EmptyTime = "E";

                /// <summary>
                /// Represents the code for the infusion intermittent application preference.
                /// </summary>
                public const string InfusionIntermittent = "F";

                /// <summary>
                /// Represents the code for the infusion action application preference.
                /// </summary>
                public const string InfusionAction = "A";

                /// <summary>
                /// Represents the code for the infusion continuous application preference.
                /// </summary>
                public const string InfusionContinious = "L";

                /// <summary>
                /// Represents the code for the infusion continuous/intermittenc application preference.
                /// </summary>
                public const string InfusionContinuousIntermittent = "I";

                /// <summary>
                /// Represents the code for the infusion repeat application preference.
                /// </summary>
                public const string InfusionRepeat = "R";
            }
        }

        /// <summary>
        /// Only a class id and one view are named for this class.
        /// </summary>
        public static class AdministrationMotivation
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_TOEDMOTI";

            public static class Views
            {
                /// <summary>
                /// The value equals the member name.
                /// </summary>
                public const string AdministrationMotivation = nameof(AdministrationMotivation);
            }
        }

        /// <summary>
        /// Holds the names for the per-patient container of administration categories.
        /// </summary>
        public static class AdministrationPatientHolder
        {
            /// <summary>
            /// The same string as PatientLocationInformation.ClassId, so both members name one
            /// record class.
            /// </summary>
            public const string ClassId = "MEDICAT_SORTEDPAT";

            /// <summary>
            /// Each template value equals its member name. Later templates add parts, as their
            /// summaries state.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the AdministrationPatientHolder class.
                /// </summary>
                public const string AdministrationPatientHolderDataTemplate =
                    nameof(AdministrationPatientHolderDataTemplate);

                /// <summary>
                /// Specify the DataTemplates for the AdministrationPatientHolder class. Includes the Categories.
                /// </summary>
                public const string AdministrationPatientHolderDataTemplateV2 =
                    nameof(AdministrationPatientHolderDataTemplateV2);

                /// <summary>
                /// Specify the DataTemplates for the AdministrationPatientHolder class. Includes the Categories and Patient.
                /// </summary>
                public const string AdministrationPatientHolderDataTemplateV3 =
                    nameof(AdministrationPatientHolderDataTemplateV3);
            }

            /// <summary>
            /// Values equal their member names through nameof.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Retrieves the administration categories of the patient.
                /// </summary>
                public const string Categories = nameof(Categories);

                /// <summary>
                /// Retrieves the location of the patient.
                /// </summary>
                public const string Location = nameof(Location);
            }

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the AdministrationPatientHolder class.
                /// </summary>
                public const string AdministrationPatientHolder = nameof(AdministrationPatientHolder);
            }
        }

        /// <summary>
        /// Holds the names for the result of parsing a scanned barcode.
        /// </summary>
        public static class BarcodeParseResult
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_BARCDPARS";

            /// <summary>
            /// Values equal their member names. The two templates are distinct strings.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Has no summary. Its value is its member name.
                /// </summary>
                public const string BarcodeParseResultDataTemplate = nameof(BarcodeParseResultDataTemplate);

                /// <summary>
                /// Has no summary. Its value is its member name.
                /// </summary>
                public const string BarcodeParseResultDataTemplateV2 = nameof(BarcodeParseResultDataTemplateV2);
            }

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the BarcodeParseResult class.
                /// </summary>
                public const string BarcodeParseResult = nameof(BarcodeParseResult);
            }
        }

        /// <summary>
        /// Holds the codes that classify a scanned barcode.
        /// </summary>
        public static class BarcodeType
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_BARCODETYP";

            /// <summary>
            /// Code values come from nameof, so they are their member names, which are
            /// case-sensitive words.
            /// </summary>
            public static class Codes
            {
                /// <summary>
                /// The patient barcode.
                /// </summary>
                public const string Patient = nameof(Patient);

                /// <summary>
                /// The medicine barcode.
                /// </summary>
                public const string Medicine = nameof(Medicine);

                /// <summary>
                /// The task barcode.
                /// </summary>
                public const string PreparationTask = nameof(PreparationTask);

                /// <summary>
                /// The prescription barcode.
                /// </summary>
                public const string Prescription = nameof(Prescription);
            }
        }

        /// <summary>
        /// Holds the date definition codes and their fields.
        /// </summary>
        public static class DateDefinition
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_DATUMDEF";

            /// <summary>
            /// Codes are literal strings that include "-" and "+" characters. Member names replace
            /// those with MIN and PLUS because C# identifiers cannot contain them. Compare values
            /// as exact strings.
            /// </summary>
            public static class Codes
            {
                /// <summary>
                /// The "VAST" application preference.
                /// </summary>
                public const string VAST = "VAST";

                /// <summary>
                /// The "OPN" application preference.
                /// </summary>
                public const string OPN = "OPN";

                /// <summary>
                /// The "OPN-1" application preference.
                /// </summary>
                public const string OPN_MIN_1 = "OPN-1";

                /// <summary>
                /// The "OPN+1" application preference.
                /// </summary>
                public const string OPN_PLUS_1 = "OPN+1";

                /// <summary>
                /// The "OPN+2" application preference.
                /// </summary>
                public const string OPN_PLUS_2 = "OPN+2";

                /// <summary>
                /// The "OK" application preference.
                /// </summary>
                public const string OK = "OK";

                /// <summary>
                /// The "OK-1" application preference.
                /// </summary>
                public const string OK_MIN_1 = "OK-1";

                /// <summary>
                /// The "OK+1" application preference.
                /// </summary>
                public const string OK_PLUS_1 = "OK+1";

                /// <summary>
                /// The "OK+2" application preference.
                /// </summary>
                public const string OK_PLUS_2 = "OK+2";

                /// <summary>
                /// The "ONT" application preference.
                /// </summary>
                public const string ONT = "ONT";
            }

            /// <summary>
            /// Literal values. Description does not equal its member name.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The identifier used by the client for this class.
                /// </summary>
                public const string Code = "Code";

                /// <summary>
                /// The description of this class.
                /// </summary>
                public const string Description = "Omschrijving";
            }
        }

        /// <summary>
        /// Holds the link class for date definitions, which has only an id field.
        /// </summary>
        public static class DateDefinitionLink
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_BELEIDLINK";

            /// <summary>
            /// The value is lower-case "id", unlike the "Code" used for ids in other classes here.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The identifier used by the client for this class.
                /// </summary>
                public const string Id = "id";
            }
        }

        /// <summary>
        /// Holds the lookup view for the Dbc class.
        /// </summary>
        public static class Dbc
        {
            /// <summary>
            /// This class id uses a different prefix from the medication classes. Match it exactly.
            /// </summary>
            public const string ClassId = "EPISODE_DBCPER";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the Dbc class.
                /// </summary>
                public const string DbcLookUp = nameof(DbcLookUp);
            }
        }

        /// <summary>
        /// Holds the names for the dosage-on-time class.
        /// </summary>
        public static class DosageOnTime
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_DOSISOPTIJD";

            /// <summary>
            /// Three templates whose values equal their member names. They are distinct strings
            /// even though their summaries read the same.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the Datatemplates for the DosageOnTime class.
                /// </summary>
                public const string AdministrationDosageOnTimeDataTemplate =
                    nameof(AdministrationDosageOnTimeDataTemplate);

                /// <summary>
                /// Specify the Datatemplates for the DosageOnTime class.
                /// </summary>
                public const string AdministrationDosageOnTimeDataTemplateV2 =
                    nameof(AdministrationDosageOnTimeDataTemplateV2);

                /// <summary>
                /// Specify the Datatemplates for the DosageOnTime class.
                /// </summary>
                public const string AdministrationDosageOnTimeDataTemplateV3 =
                    nameof(AdministrationDosageOnTimeDataTemplateV3);
            }

            /// <summary>
            /// Values equal their member names through nameof.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Retrieves the corresponding registration code of the administration.
                /// </summary>
                public const string CorrespondingRegistrationCode = nameof(CorrespondingRegistrationCode);

                /// <summary>
                /// Retrieves of the medicine prescription of the current administration.
                /// </summary>
                public const string MedicatieOpdracht = nameof(MedicatieOpdracht);

                /// <summary>
                /// Retrieves the state of the administration.
                /// </summary>
                public const string AdministrationState = nameof(AdministrationState);

                /// <summary>
                /// Retrieves the unique identifier of the administration.
                /// </summary>
                public const string UniqueIdentifier = nameof(UniqueIdentifier);

                /// <summary>
                /// Retrieves the description of the administration.
                /// </summary>
                public const string ObjectDescription = nameof(ObjectDescription);

                /// <summary>
                /// Retrieves the infusion action of the administration.
                /// </summary>
                public const string InfusionAction = nameof(InfusionAction);
            }

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the DosageOnTime class.
                /// </summary>
                public const string AdministrationDosageOnTime = nameof(AdministrationDosageOnTime);
            }
        }

        /// <summary>
        /// Holds a class with a single Value field.
        /// </summary>
        public static class DynamicTypedValue
        {
            /// <summary>
            /// This class id uses a different prefix from the medication classes. Match it exactly.
            /// </summary>
            public const string ClassId = "OVZGEN_DYTYVALUE";

            public static class Fields
            {
                /// <summary>
                /// A literal string equal to its member name.
                /// </summary>
                public const string Value = "Value";
            }
        }

        /// <summary>
        /// Holds the names for one element of a view layout.
        /// </summary>
        public static class Element
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_ELEMENT";

            /// <summary>
            /// All values equal their member names through nameof. Renaming a member renames the
            /// field.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The source of the element.
                /// </summary>
                public const string Source = nameof(Source);

                /// <summary>
                /// The field name of the element.
                /// </summary>
                public const string FieldName = nameof(FieldName);

                /// <summary>
                /// The value of the element.
                /// </summary>
                public const string Value = nameof(Value);

                /// <summary>
                /// The autofill of the element.
                /// </summary>
                public const string AutoFill = nameof(AutoFill);

                /// <summary>
                /// The focus of the element.
                /// </summary>
                public const string Focus = nameof(Focus);

                /// <summary>
                /// The column of the element.
                /// </summary>
                public const string Column = nameof(Column);

                /// <summary>
                /// The span of the element.
                /// </summary>
                public const string Span = nameof(Span);

                /// <summary>
                /// The typecode of the element.
                /// </summary>
                public const string TypeCode = nameof(TypeCode);

                /// <summary>
                /// Whether the value about to be entered may be empty.
                /// </summary>
                public const string AllowEmpty = nameof(AllowEmpty);

                /// <summary>
                /// The name of the field holding the value to display in an editbox.
                /// </summary>
                public const string DisplayField = nameof(DisplayField);

                /// <summary>
                /// The row of the element.
                /// </summary>
                public const string Row = nameof(Row);

                /// <summary>
                /// The rowspan of the element.
                /// </summary>
                public const string RowSpan = nameof(RowSpan);

                /// <summary>
                /// The content of the element.
                /// </summary>
                public const string Content = nameof(Content);

                /// <summary>
                /// The field of a numeric source. Only used in lookups.
                /// </summary>
                public const string NumericField = nameof(NumericField);

                /// <summary>
                /// The source of a numeric element. Only used in lookups.
                /// </summary>
                public const string NumericSource = nameof(NumericSource);

                /// <summary>
                /// The target of the element.
                /// </summary>
                public const string Target = nameof(Target);

                /// <summary>
                /// The presets that need to be shown to the user.
                /// </summary>
                public const string Presets = nameof(Presets);

                /// <summary>
                /// the value of the field of the data.
                /// </summary>
                public const string DynamicTypedValue = nameof(DynamicTypedValue);

                /// <summary>
                /// Determines whether the element supports entering of text.
                /// </summary>
                public const string ReadOnly = nameof(ReadOnly);

                /// <summary>
                /// The source query that needs to be executeds
                /// </summary>
                public const string LookupCollection = nameof(LookupCollection);

                /// <summary>
                /// Has no summary. Its value is its member name.
                /// </summary>
                public const string FieldDisplayName = nameof(FieldDisplayName);

                /// <summary>
                /// Has no summary. Its value is its member name.
                /// </summary>
                public const string FieldDisplayValue = nameof(FieldDisplayValue);

                /// <summary>
                /// Has no summary. Its value is its member name.
                /// </summary>
                public const string Decimals = nameof(Decimals);
            }
        }

        /// <summary>
        /// Holds the codes that select how an element is shown.
        /// </summary>
        public static class ElementType
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_ELEMENTTYPE";

            /// <summary>
            /// Code values equal their member names through nameof. Some of them, such as Presets,
            /// are the same strings used as Element field names, but they are used in a different
            /// role.
            /// </summary>
            public static class Codes
            {
                /// <summary>
                /// The element of type date.
                /// </summary>
                public const string Date = nameof(Date);

                /// <summary>
                /// The element of type edit.
                /// </summary>
                public const string Edit = nameof(Edit);

                /// <summary>
                /// The element of type lookup.
                /// </summary>
                public const string Lookup = nameof(Lookup);

                /// <summary>
                /// The element of type marker.
                /// </summary>
                public const string Marker = nameof(Marker);

                /// <summary>
                /// The element of type name.
                /// </summary>
                public const string Name = nameof(Name);

                /// <summary>
                /// The element of type numeric edit.
                /// </summary>
                public const string NumericEdit = nameof(NumericEdit);

                /// <summary>
                /// The element of type presets.
                /// </summary>
                public const string Presets = nameof(Presets);

                /// <summary>
                /// The element of type separator.
                /// </summary>
                public const string Separator = nameof(Separator);

                /// <summary>
                /// The element of type text.
                /// </summary>
                public const string Text = nameof(Text);

                /// <summary>
                /// The element of type time.
                /// </summary>
                public const string Time = nameof(Time);
            }
        }

        /// <summary>
        /// Holds a lookup entry with an object and a description.
        /// </summary>
        public static class ElementlookUp
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_ELEMENTLKP";

            public static class Fields
            {
                /// <summary>
                /// The value is the word "Object", taken from the member name.
                /// </summary>
                public const string Object = nameof(Object);

                /// <summary>
                /// The value equals the member name.
                /// </summary>
                public const string Description = nameof(Description);
            }
        }

        /// <summary>
        /// Only a field name is defined here; no class id is given.
        /// </summary>
        public static class Frequency
        {
            /// <summary>
            /// The value differs from the member name.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Unit of the frequency.
                /// </summary>
                public const string Unit = "Eenheid";
            }
        }

        /// <summary>
        /// Holds the names for an infusion and its action lists.
        /// </summary>
        public static class Infusion
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_INFUSION";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplate for the Infusion class.
                /// </summary>
                public const string InfusionDataTemplate = nameof(InfusionDataTemplate);
            }

            /// <summary>
            /// Values equal their member names through nameof.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The administer infusion actions.
                /// </summary>
                public const string AdministerActions = nameof(AdministerActions);

                /// <summary>
                /// The prepared actions.
                /// </summary>
                public const string PreparedActions = nameof(PreparedActions);

                /// <summary>
                /// Whether the infusion is contiunous.
                /// </summary>
                public const string IsContinuous = nameof(IsContinuous);

                /// <summary>
                /// The start date, time and description.
                /// </summary>
                public const string StartDateTime = nameof(StartDateTime);

                /// <summary>
                /// The stop date, time and description.
                /// </summary>
                public const string StopDateTime = nameof(StopDateTime);

                /// <summary>
                /// The current action.
                /// </summary>
                public const string CurrentAction = nameof(CurrentAction);

                /// <summary>
                /// Whether the infusion is started.
                /// </summary>
                public const string IsStarted = nameof(IsStarted);

                /// <summary>
                /// The prescribe infusion actions.
                /// </summary>
                public const string PrescribeActions = nameof(PrescribeActions);
            }
        }

        /// <summary>
        /// Shared field names for infusion actions. No class id is given, so these names apply to
        /// whichever action class carries them.
        /// </summary>
        public static class InfusionActionBase
        {
            /// <summary>
            /// Values equal their member names through nameof.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The graphic representation of the infusionaction.
                /// </summary>
                public const string Image = nameof(Image);

                /// <summary>
                /// The action type code.
                /// </summary>
                public const string ActionTypeCode = nameof(ActionTypeCode);

                /// <summary>
                /// The start date.
                /// </summary>
                public const string StartDateTime = nameof(StartDateTime);

                /// <summary>
                /// The description of the infusion action.
                /// </summary>
                public const string ViewData = nameof(ViewData);
            }
        }

        /// <summary>
        /// Holds one entry in a list of infusion actions.
        /// </summary>
        public static class InfusionActionItem
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_INFACTNITEM";

            /// <summary>
            /// Values equal their member names. Image, ActionTypeCode and StartDateTime repeat the
            /// strings used in InfusionActionBase.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The action type code.
                /// </summary>
                public const string ActionTypeCode = nameof(ActionTypeCode);

                /// <summary>
                /// The start date time.
                /// </summary>
                public const string StartDateTime = nameof(StartDateTime);

                /// <summary>
                /// The description.
                /// </summary>
                public const string Description = nameof(Description);

                /// <summary>
                /// The image.
                /// </summary>
                public const string Image = nameof(Image);
            }

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the InfusionActionItem class.
                /// </summary>
                public const string InfusionActionItem = nameof(InfusionActionItem);
            }
        }

        /// <summary>
        /// Holds the three-letter codes for the kind of an infusion action.
        /// </summary>
        public static class InfusionActionType
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_INFACTIONTP";

            /// <summary>
            /// Codes are exact three-letter, case-sensitive strings. Keep them unique, because each
            /// one picks a single action kind.
            /// </summary>
            public static class Codes
            {
                /// <summary>
                /// The start bolus infusion action type.
                /// </summary>
                public const string Bolus = "BOL";

                /// <summary>
                /// The pause infusion action type.
                /// </summary>
                public const string Pause = "PAS";

                /// <summary>
                /// The change rate infusion action type.
                /// </summary>
                public const string Rate = "RCH";

                /// <summary>
                /// The repeat infusion action type.
                /// </summary>
                public const string Repeat = "REP";

                /// <summary>
                /// The resume infusion action type.
                /// </summary>
                public const string Resume = "RES";

                /// <summary>
                /// The start infusion action type.
                /// </summary>
                public const string Start = "STA";

                /// <summary>
                /// The stop infusion action type.
                /// </summary>
                public const string Stop = "STO";
            }
        }

        /// <summary>
        /// Only a class id is defined here.
        /// </summary>
        public static class Location
        {
            /// <summary>
            /// This class id uses a different prefix from the medication classes. Match it exactly.
            /// </summary>
            public const string ClassId = "CSZISLIB_LOCATION";
        }

        /// <summary>
        /// Holds the names for the prescription record. It mixes dotted field paths, field names
        /// and code values at one level.
        /// </summary>
        public static class MedicationPrescription
        {
            /// <summary>
            /// The same string as Prescription.ClassId, so both members name one record class.
            /// </summary>
            public const string ClassId = "MEDICAT_RECDEEL";

            /// <summary>
            /// A dotted value is a path through nested fields, not one field name. Each segment
            /// must match the nested record.
            /// </summary>
            public const string Applicant = "Aanvrager.Naam.Schrijfnaam";
            public const string StopReason = "StopReden";
            public const string MedicationDescription = "MedicijnOmschrijving";
            /// <summary>
            /// A dotted path into the schema.
            /// </summary>
            public const string Note = "Schema.Notitie";

            /// <summary>
            /// A dotted path into the schema.
            /// </summary>
            public const string StopDate = "Schema.StopDatum";
            /// <summary>
            /// The field that holds one of the three type codes below.
            /// </summary>
            public const string RS_VELDNAAM_MC_RECEPTDEEL_VOORSCHRIJFTYPECODE = "VoorSchrijfTypeCode";
            /// <summary>
            /// This and the next two are single-letter values for the field above. They must stay
            /// distinct.
            /// </summary>
            public const string CONST_MC_VOORSCHRIJFTYPE_KLINIEK = "K";
            public const string CONST_MC_VOORSCHRIJFTYPE_POLIKLINIEK = "P";
            public const string CONST_MC_VOORSCHRIJFTYPE_REGISTRATIE = "R";

            /// <summary>
            /// Names a field. The status codes below are separate values and do not belong to this
            /// field's name.
            /// </summary>
            public const string RS_VELDNAAM_MC_RECEPTDEEL_REGISTRATIETYPECODE = "RegistratieTypeCode";
            /// <summary>
            /// Status codes are digit strings from "0" to "6", each used once. Compare them as
            /// strings; they are not numbers.
            /// </summary>
            public const string CONST_MC_MEDICATIESTATUS_GESCHRAPT = "6";
            public const string CONST_MC_MEDICATIESTATUS_GESTART = "5";
            public const string CONST_MC_MEDICATIESTATUS_GEPLAND = "4";
            public const string CONST_MC_MEDICATIESTATUS_VOORTGEZET = "3";
            public const string CONST_MC_MEDICATIESTATUS_AFGEBROKEN = "2";
            public const string CONST_MC_MEDICATIESTATUS_GESTOPT = "1";
            public const string CONST_MC_MEDICATIESTATUS_VOLTOOID = "0";
            /// <summary>
            /// Names a field, not a status value.
            /// </summary>
            public const string VirtualStatus = "StatusVirtueel";
            /// <summary>
            /// The same string as Fields.TotNaderOrdeGestopt.
            /// </summary>
            public const string RS_VELDNAAM_MC_RECEPTDEEL_TOTNADERORDEGESTOPT = "TotNaderOrdeGestopt";

            /// <summary>
            /// These values are lower-case and dotted. They follow a different pattern from the
            /// "Commands.X.Y" names elsewhere, so match them exactly, including case.
            /// </summary>
            public static class Commands
            {
                /// <summary>
                /// Register the intent to refill a prescription.
                /// </summary>
                public const string RefillPrescriptionCommand = "commands.prescription.refillrequest";

                /// <summary>
                /// Registers that a new recipe is requested for the medication prescription.
                /// </summary>
                public const string RequestRepeatRecipeCommand = "commands.prescription.repeatreciperequest";

                /// <summary>
                /// Register the intent to show more details of an medication prescription.
                /// </summary>
                public const string ShowMedicationDetailsCommand = "commands.showmedicationdetails";

                /// <summary>
                /// Register the intent to pause a prescription.
                /// </summary>
                public const string PausePrescriptionCommand = "commands.prescription.pause";

                /// <summary>
                /// Register the intent to stop a prescription.
                /// </summary>
                public const string StopPrescriptionCommand = "commands.prescription.stop";

                /// <summary>
                /// Register the intent to delete a prescription.
                /// </summary>
                public const string DeletePrescriptionCommand = "commands.prescription.delete";

                /// <summary>
                /// Register the intent to prescibe a prescription.
                /// </summary>
                public const string PrescribePrescriptionCommand = "commands.prescription.prescribe";

                /// <summary>
                /// Register the intent to go to GIP.
                /// </summary>
                public const string GipOnlineCommand = "commands.prescription.giponline";

                /// <summary>
                /// Has no summary. It follows the same prefix as the commands above.
                /// </summary>
                public const string EditPrescriptionCommand = "commands.prescription.edit";
                public const string CorrectPrescriptionCommand = "commands.prescription.correct";
            }

            /// <summary>
            /// Template values equal their member names. The four are distinct strings even though
            /// their summaries read the same.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the Prescription class.
                /// </summary>
                public const string MedicationPrescriptionDataTemplate = nameof(MedicationPrescriptionDataTemplate);

                /// <summary>
                /// Specify the DataTemplates for the Prescription class.
                /// </summary>
                public const string MedicationPrescriptionDataTemplate2 = nameof(MedicationPrescriptionDataTemplate2);

                /// <summary>
                /// Specify the DataTemplates for the Prescription class.
                /// </summary>
                public const string MedicationPrescriptionDataTemplate3 = nameof(MedicationPrescriptionDataTemplate3);

                /// <summary>
                /// Specify the DataTemplates for the Prescription class.
                /// </summary>
                public const string MedicationPrescriptionDataTemplate4 = nameof(MedicationPrescriptionDataTemplate4);
            }

            /// <summary>
            /// Literal values. MedicationDescription repeats the outer MedicationDescription
            /// constant, and TotNaderOrdeGestopt repeats the outer field-name constant.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Specify the AvailableField(s) for the Prescription class.
                /// </summary>
                public const string MedicationDescription = "MedicijnOmschrijving";

                /// <summary>
                /// Retrieves the schema description.
                /// </summary>
                public const string SchemaDescription = "SchemaOmschrijving";

                /// <summary>
                /// Retrieves the warnings of the prescription.
                /// </summary>
                public const string Warnings = "Warnings";

                /// <summary>
                /// Boolean telling if this prescription was stopped without a date in the future.
                /// </summary>
                public const string TotNaderOrdeGestopt = "TotNaderOrdeGestopt";

                /// <summary>
                /// The actual medication schema.
                /// </summary>
                public const string Schema = "Schema";

                /// <summary>
                /// Whether or not this prescription was excluded for a patient request.
                /// </summary>
                public const string ExcludedForPatientRequest = "ExcludedForPatientRequest";
            }
        }

        /// <summary>
        /// Holds the names for a prescription template.
        /// </summary>
        public static class MedicationPrescriptionTemplate
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_SJABLOON";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Datatemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the PrescriptionTemplate class.
                /// </summary>
                public const string PrescriptionTemplateDataTemplate = nameof(PrescriptionTemplateDataTemplate);
            }

            /// <summary>
            /// PrescriptionTypeCode has the same value as the prescription's type-code field, so
            /// both read the same field name.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Specify the prescription type code of the prescription template.
                /// </summary>
                public const string PrescriptionTypeCode = "VoorSchrijfTypeCode";

                /// <summary>
                /// Specify the actual Standard Schema field
                /// </summary>
                public const string StandaardSchema = "StandaardSchema";
            }

            /// <summary>
            /// Names the field used to sort templates.
            /// </summary>
            public static class SortFields
            {
                /// <summary>
                /// Specify the sorting order for the prescription template in the lookup
                /// </summary>
                public const string TotalDescription = "TotaalOmschrijving";
            }

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the PrescriptionTemplate class.
                /// </summary>
                public const string MedicationPrescriptionTemplate = nameof(MedicationPrescriptionTemplate);
            }
        }

        /// <summary>
        /// Only a class id is defined here.
        /// </summary>
        public static class Medicine
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_MEDICIJN";
        }

        /// <summary>
        /// Holds the result of a medicine search.
        /// </summary>
        public static class MedicineSearchResult
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_GENZOEKRES";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the MedicineSearchResult class.
                /// </summary>
                public const string MedicationSearchDataTemplate = nameof(MedicationSearchDataTemplate);
            }

            /// <summary>
            /// The value differs from the member name.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Specify the AvailableField(s) for the Medicine class.
                /// </summary>
                public const string Medicine = "Medicijn";
            }
        }

        /// <summary>
        /// Holds the names for a dosage parameter and its draft.
        /// </summary>
        public static class Parameter
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_DOSPARAM";

            /// <summary>
            /// The draft has its own class id and edit view.
            /// </summary>
            public static class Draft
            {
                /// <summary>
                /// Differs from the parent ClassId.
                /// </summary>
                public const string ClassId = "MEDICAT_DOSPARAMDRFT";

                public static class Views
                {
                    /// <summary>
                    /// A literal value equal to its member name.
                    /// </summary>
                    public const string ParameterDraftEdit = "ParameterDraftEdit";
                }
            }

            /// <summary>
            /// Only one field is named for this class.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// A literal value equal to its member name.
                /// </summary>
                public const string DosageParameterAmount = "DosageParameterAmount";
            }
        }

        /// <summary>
        /// Defines only a class id.
        /// </summary>
        public static class PatientLocationInformation
        {
            /// <summary>
            /// The same string as AdministrationPatientHolder.ClassId, so both members name one
            /// record class.
            /// </summary>
            public const string ClassId = "MEDICAT_SORTEDPAT";
        }

        /// <summary>
        /// Holds the names for verifying a patient's medication.
        /// </summary>
        public static class PatientVerification
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_PATVERIFY";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the PatientVerification class.
                /// </summary>
                public const string MedicationVerificationDataTemplate = nameof(MedicationVerificationDataTemplate);
            }

            /// <summary>
            /// Only the item list is named here.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The same string as AdministrationGroup.Fields.Items, used on a different class.
                /// </summary>
                public const string Items = "Items";
            }
        }

        /// <summary>
        /// Holds one verification line, which refers to a prescription, a medicine or an action.
        /// </summary>
        public static class PatientVerificationItem
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_PATVERITEM";

            /// <summary>
            /// Most references come in pairs: an object field and a code or id field. Keep both
            /// names of a pair in step.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// This and the next five lines form the code and object pairs for each
                /// prescription source.
                /// </summary>
                public const string PrescriptionCode = "PrescriptionCode";
                public const string Prescription = "Prescription";
                public const string InternalPrescriptionCode = "InternalPrescriptionCode";
                public const string InternalPrescription = "InternalPrescription";
                public const string ExternalPrescriptionCode = "ExternalPrescriptionCode";
                public const string ExternalPrescription = "ExternalPrescription";

                /// <summary>
                /// The selection type code of the Item.
                /// </summary>
                public const string SelectionTypeCode = "SelectionTypeCode";

                /// <summary>
                /// The selection type of the Item.
                /// </summary>
                public const string SelectionType = "SelectionType";
                /// <summary>
                /// This and the following lines form object and id pairs, plus a text field.
                /// </summary>
                public const string Action = "Action";
                public const string ActionId = "ActionId";
                public const string Medicine = "Medicine";
                public const string MedicineId = "MedicineId";
                public const string Text = "Text";
            }
        }

        /// <summary>
        /// Holds the lookup view for physicians.
        /// </summary>
        public static class Physician
        {
            /// <summary>
            /// This class id uses a different prefix from the medication classes. Match it exactly.
            /// </summary>
            public const string ClassId = "CSZISLIB_ARTS";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the physician class.
                /// </summary>
                public const string PhysicianLookUp = nameof(PhysicianLookUp);
            }
        }

        /// <summary>
        /// Only a class id is defined here.
        /// </summary>
        public static class PreparationTask
        {
            /// <summary>
            /// This class id uses a different prefix from the medication classes. Match it exactly.
            /// </summary>
            public const string ClassId = "APOBER_BEROP";
        }

        /// <summary>
        /// Holds the names for a prescribe action of an infusion.
        /// </summary>
        public static class PrescribeAction
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_INFPRSACT";

            /// <summary>
            /// The draft has only its own class id.
            /// </summary>
            public static class Draft
            {
                /// <summary>
                /// Differs from the parent ClassId.
                /// </summary>
                public const string ClassId = "MEDICAT_PRSACTDRFT";
            }

            /// <summary>
            /// The same string as Infusion.Fields.AdministerActions.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The administer infusion actions.
                /// </summary>
                public const string AdministerActions = nameof(AdministerActions);
            }
        }

        /// <summary>
        /// A second set of names for the prescription record class. It holds templates, views and
        /// draft names.
        /// </summary>
        public static class Prescription
        {
            /// <summary>
            /// The same string as MedicationPrescription.ClassId, so both members name one record
            /// class.
            /// </summary>
            public const string ClassId = "MEDICAT_RECDEEL";

            /// <summary>
            /// Values equal their member names.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplates for the Prescription class.
                /// </summary>
                public const string PrescriptionDataTemplate = nameof(PrescriptionDataTemplate);

                /// <summary>
                /// Specify the DataTemplates for the Prescription class.
                /// </summary>
                public const string PrescriptionsForWidgetDataTemplate = nameof(PrescriptionsForWidgetDataTemplate);
            }

            /// <summary>
            /// Holds the draft prescription, edited before it is committed.
            /// </summary>
            public static class Draft
            {
                /// <summary>
                /// Differs from the committed ClassId.
                /// </summary>
                public const string ClassId = "MEDICAT_RECDEELDRFT";

                /// <summary>
                /// The V2 template adds fields, as its summary states. Values equal their member
                /// names.
                /// </summary>
                public static class DataTemplates
                {
                    /// <summary>
                    /// Specify the DataTemplates for the Prescription class.
                    /// </summary>
                    public const string PrescriptionDraftEditDataTemplate =
                        nameof(PrescriptionDraftEditDataTemplate);

                    /// <summary>
                    /// Specify the DataTemplates for the Prescription class.
                    /// This includes the InfusionId and LastAdministrationTime.
                    /// </summary>
                    public const string PrescriptionDraftEditDataTemplateV2 =
                        nameof(PrescriptionDraftEditDataTemplateV2);
                }

                /// <summary>
                /// The value equals the member name.
                /// </summary>
                public static class Views
                {
                    /// <summary>
                    /// Specify the View(s) for the Prescription class.
                    /// </summary>
                    public const string PrescriptionDraftEdit = nameof(PrescriptionDraftEdit);
                }
            }

            /// <summary>
            /// Values equal their member names through nameof. The singular and plural names are
            /// two separate fields.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// This and the following fields have no summaries. Each value is its member name.
                /// </summary>
                public const string SupplementalProductIndication = nameof(SupplementalProductIndication);
                public const string SupplementalProductIndications = nameof(SupplementalProductIndications);
                public const string ExpensiveMedicineCustomIndication = nameof(ExpensiveMedicineCustomIndication);
                public const string DBC = nameof(DBC);
                public const string RequestingPhysician = nameof(RequestingPhysician);
            }

            /// <summary>
            /// Values equal their member names. The three views are distinct strings.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the Prescription class.
                /// </summary>
                public const string Prescription = nameof(Prescription);

                /// <summary>
                /// Specify the View(s) for the Prescription class.
                /// </summary>
                public const string PrescriptionsForMedicationList = nameof(PrescriptionsForMedicationList);

                /// <summary>
                /// Specify the View(s) for the Prescription class.
                /// </summary>
                public const string PrescriptionsForWidget = nameof(PrescriptionsForWidget);
            }
        }

        /// <summary>
        /// The class id and its template name sit at the top level of this class.
        /// </summary>
        public static class PrescriptionTypes
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_VOORSCHRTP";
            /// <summary>
            /// A literal value equal to its member name.
            /// </summary>
            public const string DataTemplate = "PrescriptionTypesDataTemplate";
        }

        /// <summary>
        /// Holds the names for a warning raised on a prescription.
        /// </summary>
        public static class PrescriptionWarning
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_WAARSMO";

            /// <summary>
            /// The draft has its own class id and a handling-text field.
            /// </summary>
            public static class Draft
            {
                /// <summary>
                /// Differs from the parent ClassId.
                /// </summary>
                public const string ClassId = "MEDICAT_WAARSMODRFT";

                /// <summary>
                /// The value equals the member name.
                /// </summary>
                public static class Fields
                {
                    /// <summary>
                    /// Text of how to handle the warning.
                    /// </summary>
                    public const string DraftHandlingText = nameof(DraftHandlingText);
                }
            }

            /// <summary>
            /// Mostly names equal to their members, but WarningType is a literal that differs from
            /// its member name.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Specify the Primitive fields for the prescription warning class.
                /// </summary>
                public const string WarningDescriptionWithoutStyling = "WarningDescriptionWithoutStyling";
                /// <summary>
                /// This and the following fields have no summaries. Each value is its member name.
                /// </summary>
                public const string WarningTypeDescription = nameof(WarningTypeDescription);
                public const string RelevanceIndex = nameof(RelevanceIndex);
                public const string InputDispatchText = nameof(InputDispatchText);
                public const string HashCode = nameof(HashCode);
                public const string PrescriptionText = nameof(PrescriptionText);
                public const string StopReason = nameof(StopReason);
                public const string WarningType = "TypeWaarschuwing";
            }
        }

        /// <summary>
        /// Only a class id is defined here.
        /// </summary>
        public static class Recipe
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_RECEPT";
        }

        /// <summary>
        /// Holds registration types. EMPTYITEMIDENTIFIER marks the blank choice.
        /// </summary>
        public static class RegistrationTypes
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_REGTYPE";
            /// <summary>
            /// A literal value equal to its member name.
            /// </summary>
            public const string DataTemplate = "RegistrationTypesDataTemplate";

            /// <summary>
            /// The empty item Identifier.
            /// </summary>
            public const string EMPTYITEMIDENTIFIER = "EMPTYITEMSELECTED";

            /// <summary>
            /// Id maps to the string "Code", not "Id". Read ids through this constant.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The identifier used by the client for this class.
                /// </summary>
                public const string Id = "Code";

                /// <summary>
                /// The description of this class.
                /// </summary>
                public const string Description = "Omschrijving";
            }
        }

        /// <summary>
        /// Only a class id is defined here.
        /// </summary>
        public static class RoundTime
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_RONDTIJD";
        }

        /// <summary>
        /// Holds the single-letter codes for how a scan is made.
        /// </summary>
        public static class ScanType
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_SCANTYPE";

            /// <summary>
            /// Exact single-letter values. "N" and "B" must stay distinct.
            /// </summary>
            public static class Codes
            {
                public const string None = "N";
                public const string Barcode = "B";
            }
        }

        /// <summary>
        /// Holds the names for a medication schema and its draft.
        /// </summary>
        public static class Schema
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_SCHEMA";

            /// <summary>
            /// The draft has its own class id and edit view.
            /// </summary>
            public static class Draft
            {
                /// <summary>
                /// Differs from the parent ClassId.
                /// </summary>
                public const string ClassId = "MEDICAT_SCHEMADRFT";

                public static class Views
                {
                    /// <summary>
                    /// A literal value equal to its member name.
                    /// </summary>
                    public const string SchemaDraftEdit = "SchemaDraftEdit";
                }
            }

            /// <summary>
            /// Literal values. Frequency is the only one that differs from its member name.
            /// </summary>
            public static class Fields
            {
                public const string InfusionId = "InfusionId";
                public const string InputModeCode = "InputModeCode";
                public const string Parameter = "Parameter";
                public const string StartDate = "StartDate";
                public const string StartTime = "StartTime";
                public const string StopDate = "StopDate";
                public const string StopTime = "StopTime";
                public const string AsNeeded = "AsNeeded";
                public const string FrequencyAmount = "FrequencyAmount";
                public const string Frequency = "Ritme";
                public const string DosageAmount = "DosageAmount";
                public const string Note = "Note";
                public const string Infusion = "Infusion";
            }
        }

        /// <summary>
        /// Holds the single-letter input-mode codes of a schema.
        /// </summary>
        public static class SchemaInputMode
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_INPUTMOD";

            /// <summary>
            /// Exact, case-sensitive letters. Default is "D", the same letter as
            /// AdministrationItemType.Codes.Default, but the two belong to different code sets.
            /// </summary>
            public static class Codes
            {
                /// <summary>
                /// The complex input mode.
                /// </summary>
                public const string Complex = "X";

                /// <summary>
                /// The default input mode.
                /// </summary>
                public const string Default = "D";

                /// <summary>
                /// The guided dosing input mode.
                /// </summary>
                public const string GuidedDosing = "G";

                /// <summary>
                /// The infusion input mode.
                /// </summary>
                public const string Infusion = "I";

                /// <summary>
                /// The times input mode.
                /// </summary>
                public const string Times = "T";
            }
        }

        /// <summary>
        /// Holds standard dispatch texts.
        /// </summary>
        public static class StandardDispatchText
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_STAFHTXT";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The description of this class.
                /// </summary>
                public const string Description = "Description";
            }
        }

        /// <summary>
        /// Holds standard stop motivations.
        /// </summary>
        public static class StandardStopMotivation
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_STMOTIV";

            /// <summary>
            /// Literal values equal to their member names.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The identifier used by the client for this class.
                /// </summary>
                public const string SearchCode = "SearchCode";

                /// <summary>
                /// The description of this class.
                /// </summary>
                public const string Description = "Description";
            }
        }

        /// <summary>
        /// Holds the stop-reason usage codes and fields.
        /// </summary>
        public static class StopReasonUsage
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_STOPRESUSE";

            /// <summary>
            /// Single-letter, case-sensitive values. NONE is "N", the same letter as
            /// ScanType.Codes.None, but the two belong to different code sets.
            /// </summary>
            public static class Codes
            {
                /// <summary>
                /// The identifier used by the client for this class without any value.
                /// </summary>
                public const string NONE = "N";

                /// <summary>
                /// The identifier used by the client for this class to represent ATC.
                /// </summary>
                public const string ATC = "A";

                /// <summary>
                /// The identifier used by the client for this class to represent PRK.
                /// </summary>
                public const string PRK = "P";
            }

            /// <summary>
            /// Description is a literal that differs from its member name.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The identifier used by the client for this class.
                /// </summary>
                public const string Code = "Code";

                /// <summary>
                /// The description of this class.
                /// </summary>
                public const string Description = "Omschrijving";
            }
        }

        /// <summary>
        /// Only a class id is defined here.
        /// </summary>
        public static class Unit
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_EENHEID";
        }

        /// <summary>
        /// Only a class id is defined here.
        /// </summary>
        public static class VerificationType
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_VERFTYPE";
        }

        /// <summary>
        /// Holds the layout data of a view: its rows, elements and markers.
        /// </summary>
        public static class ViewData
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_VIEWDATA";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the DataTemplate for the view data class.
                /// </summary>
                public const string ViewDataDataTemplate = nameof(ViewDataDataTemplate);
            }

            /// <summary>
            /// Elements is a literal while the other values come from nameof. Every value still
            /// equals its member name.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// The all the elements of all the rows.
                /// </summary>
                public const string Elements = "Elements";

                /// <summary>
                /// The different rows.
                /// </summary>
                public const string Rows = nameof(Rows);

                /// <summary>
                /// The markers.
                /// </summary>
                public const string Markers = nameof(Markers);

                /// <summary>
                /// The number of rows in the view.
                /// </summary>
                public const string RowCount = nameof(RowCount);

                /// <summary>
                /// The number of columns the viewdata has.
                /// </summary>
                public const string ColumnCount = nameof(ColumnCount);

                /// <summary>
                /// the value of the field of the data.
                /// </summary>
                public const string DynamicTypedValue = nameof(DynamicTypedValue);
            }
        }

        /// <summary>
        /// Holds one row of a view layout.
        /// </summary>
        public static class ViewRow
        {
            /// <summary>
            /// Matched by exact string.
            /// </summary>
            public const string ClassId = "MEDICAT_VIEWROW";

            /// <summary>
            /// Literal values equal to their member names. Elements and ColumnCount repeat the
            /// ViewData strings.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// This and the next line have no summaries.
                /// </summary>
                public const string Index = "Index";
                public const string Elements = "Elements";

                /// <summary>
                /// The number of columns the view row has.
                /// </summary>
                public const string ColumnCount = "ColumnCount";
            }
        }

        /// <summary>
        /// No class id is given; these are only code values.
        /// </summary>
        public static class WarningTypes
        {
            /// <summary>
            /// Defines warning types used in the product.
            /// </summary>
            public static class Codes
            {
                /// <summary>
                /// Contra indication.
                /// </summary>
                public const string ContraIndication = "0";

                /// <summary>
                /// Interaction.
                /// </summary>
                public const string Interaction = "1";

                /// <summary>
                /// Double medication.
                /// </summary>
                public const string DoubleMedication = "2";

                /// <summary>
                /// Not in formulary.
                /// </summary>
                public const string InFormulary = "3";

                /// <summary>
                /// StopReason does not match prescription.
                /// </summary>
                public const string Stopreasons = "4";

                /// <summary>
                /// Patient is allergic.
                /// </summary>
                public const string Allergy = "8";

                /// <summary>
                /// Inactive medicine.
                /// </summary>
                public const string InactiveMedicine = "9";

                /// <summary>
                /// Medicine is not allowed to be prescribed in the current department.
                /// </summary>
                public const string NotAllowed = "10";

                /// <summary>
                /// Logistic
                /// </summary>
                public const string Logistic = "11";

                /// <summary>
                /// Text(no advice).
                /// </summary>
                public const string Text = "12";

                /// <summary>
                /// Dosing signal.
                /// </summary>
                public const string DosageSignal = "13";

                /// <summary>
                /// Stop interaction.
                /// </summary>
                public const string InteractionOnStop = "14";

                /// <summary>
                /// Renal function.
                /// </summary>
                public const string RenalFunction = "16";

                /// <summary>
                /// Additional.
                /// </summary>
                public const string Additional = "17";

                /// <summary>
                /// Expensive medicine.
                /// </summary>
                public const string ExpensiveMedicine = "18";

                /// <summary>
                /// The preparable warning, used when patients sees a preparation and wants to prescribe.
                /// </summary>
                public const string Preparable = "19";

                /// <summary>
                /// Administration conflicts.
                /// </summary>
                public const string AdministrationConflicts = "20";

                /// <summary>
                /// Unknown.
                /// </summary>
                public const string Unknown = "21";

                /// <summary>
                /// Certificates for pregnancy prevention program.
                /// </summary>
                public const string Certificate = "22";

                /// <summary>
                /// Warnings from the national clinical decision support system in the prescribe arcticle phase.
                /// </summary>
                public const string ClinicalRulesPrescribeArticle = "23";

                /// <summary>
                /// Warnings from the national clinical decision support system in the dosing phase.
                /// </summary>
                public const string ClinicalRulesPrescribeDosage = "24";

                /// <summary>
                /// Warnings from the national clinical decision support system in the stopping phase.
                /// </summary>
                public const string ClinicalRulesPrescriptionStop = "25";

                /// <summary>
                /// Standard warnings.
                /// </summary>
                public const string Standard = "26";

                /// <summary>
                /// Age as contra-indication.
                /// </summary>
                public const string AgeAsContraIndication = "27";

                /// <summary>
                /// Indicates a total parenteral nutrition.
                /// </summary>
                public const string TotalParenteralNutrition = "28";
            }
        }

        /// <summary>
        /// Holds the names for the Zindex132 class.
        /// </summary>
        public static class Zindex132
        {
            /// <summary>
            /// This class id uses a different prefix from the medication classes. Match it exactly.
            /// </summary>
            public const string ClassId = "ZINDEX_132";

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class DataTemplates
            {
                /// <summary>
                /// Specify the Datatemplates for the Zindex132 class.
                /// </summary>
                public const string SupplementalProductIndicationLookUpDataTemplate =
                    nameof(SupplementalProductIndicationLookUpDataTemplate);
            }

            /// <summary>
            /// Literal values equal to their member names. The Required flag and the plain flag are
            /// two separate fields.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Has no summary. The value is its member name written as a literal.
                /// </summary>
                public const string IsOtherSupplementalProductIndicationRequired = "IsOtherSupplementalProductIndicationRequired";
                public const string IsOtherSupplementalProductIndication = "IsOtherSupplementalProductIndication";
            }

            /// <summary>
            /// The value equals the member name.
            /// </summary>
            public static class Views
            {
                /// <summary>
                /// Specify the View(s) for the Zindex132 class.
                /// </summary>
                public const string SupplementalProductIndicationLookUp = nameof(SupplementalProductIndicationLookUp);
            }
        }
    }
}
