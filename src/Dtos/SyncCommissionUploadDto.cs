/*
 * Carries one commission record and its samples as a plain data object with no behaviour of its
 * own. The data nests three levels deep: the record holds an array of SampleInfoListItem, each
 * sample holds a list of TestItemListItem, and each test item holds a list of
 * TestClassificationListItem with the results for each classification. Almost every value,
 * including dates, quantities and results, is a string, so nothing here parses or checks formats.
 * Only DataType and Type are integers. The three item classes are nested inside the outer class,
 * so outside code names them through SyncCommissionUploadDto.
 */
using Zalvotia.Ics.TestRoomGalsario.Records.Dtos;
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TestRoomGalsario.Dtos;

public class SyncCommissionUploadDto
{
    public string AcceptorSign { get; set; }

    public string AgencyAddress { get; set; }

    public string AgencyContactsPhone { get; set; }

    public string ConstructionCompany { get; set; }

    public string ContactsPhone { get; set; }

    public string ContractNumber { get; set; }

    /// <summary>
    /// Plain int with no enum or range check, so any integer value is accepted here; the same holds
    /// for Type.
    /// </summary>
    public int DataType { get; set; }

    public string DisposalAfterInspection { get; set; }

    public string EntrustCompany { get; set; }

    /// <summary>
    /// The date stays as text with no format enforced, so sender and receiver must agree on one.
    /// </summary>
    public string EntrustDate { get; set; }

    public string EntrustNumber { get; set; }

    public string EntrustPerson { get; set; }

    public string EntrustSerialNumber { get; set; }

    public string EntrustTitle { get; set; }

    public string JudgmentCriteria { get; set; }

    public string MortarType { get; set; }

    public string PrincipalPromise { get; set; }

    public string ProjectName { get; set; }

    public string ProjectNumber { get; set; }

    public string Remark { get; set; }

    /// <summary>
    /// This is an array while the deeper collections are List&lt;T&gt;. No collection has an
    /// initializer, so each one is null until assigned, and readers must handle a missing list.
    /// </summary>
    public SampleInfoListItem[] SampleInfoList { get; set; }

    public string SectionKey { get; set; }

    public string SubmissionSign { get; set; }

    public string TestCategory { get; set; }

    public string TestCompanyName { get; set; }

    public string TestItem { get; set; }

    public string TesterPartyPromise { get; set; }

    public string TestingBasis { get; set; }

    public int Type { get; set; }

    public string WitnessCompany { get; set; }

    public string WitnessPerson { get; set; }

    public string WitnessSign { get; set; }

    public class SampleInfoListItem
    {
        public string AgeGroup { get; set; }

        public string BreedGrade { get; set; }

        public string CementStrengthLevel { get; set; }

        public string Consistency { get; set; }

        public string DateManufacture { get; set; }

        public string DesignLevel { get; set; }

        public string EngineeringStructuralPart { get; set; }

        public string FactoryBatchNumber { get; set; }

        public string FurnaceNumber { get; set; }

        public string MaintenanceMethod { get; set; }

        public string MixProportion { get; set; }

        public string PressureSurfaceLength { get; set; }

        public string ProductionCompany { get; set; }

        public string RepresentNumber { get; set; }

        public string SampleAmount { get; set; }

        public string SampleMark { get; set; }

        public string SampleName { get; set; }

        public string SampleNumber { get; set; }

        public string SampleSpecifications { get; set; }

        public string SampleStatus { get; set; }

        public string SampleType { get; set; }

        public string SamplingDate { get; set; }

        public string SamplingLocation { get; set; }

        public string SandFinenessDegree { get; set; }

        public string Slump { get; set; }

        public string StoneTypeParticleSize { get; set; }

        public List<TestItemListItem> TestItemList { get; set; }

        public string SeldingMethod { get; set; }
    }

    public class TestItemListItem
    {
        public string TestItemName { get; set; }

        public List<TestClassificationListItem> TestClassificationList { get; set; }
    }

    public class TestClassificationListItem
    {
        public string AttainDesignLevel { get; set; }

        public string AvgDetectionResult { get; set; }

        public string Coefficient { get; set; }

        public string DetectionResult { get; set; }

        /// <summary>
        /// These four properties start with a lowercase letter, unlike the rest of the class, so
        /// renaming them changes the member names that any mapping or serialization code sees.
        /// </summary>
        public string representativeValues { get; set; }

        public string singleItemJudgment { get; set; }

        public string standardRequirements { get; set; }

        public string testClassification { get; set; }
    }

}
