/*
 * Holds the latest main chamber, front chamber and fire tank readings plus two status flags. The
 * Set methods assign values and return the same object, so calls can be chained, and Raise hands
 * an instance to subscribers of changed. AutomationStatus and FireAlarm also publish an event on
 * EventBus's PLC_READ_CHANNEL when assigned: the first only on a change or on its first
 * assignment, the second on every assignment.
 */
using norletro.EBus;
using norletro.EBus.Events.PLCEvents.ReadEvents;
using System;

namespace norletro.Classes
{
    public class PLCReadDatas
    {

        /// <summary>
        /// The setter is private, so from outside this value changes only through FireAlarm, which
        /// also publishes.
        /// </summary>
        public bool fireStatus { get; private set; }
        public DateTime time { get; private set; }

        public double mainChamberPressure { get; private set; }
        public double mainChamberTemperature { get; private set; }
        public double mainChamberHumidity { get; private set; }
        public double mainChamberO2Level { get; private set; }
        public double mainChamberCO2Level { get; private set; }

        public double frontChamberPressure { get; private set; }
        public double frontChamberTemperature { get; private set; }
        public double frontChamberHumidity { get; private set; }
        public double frontChamberO2Level { get; private set; }
        public double frontChamberCO2Level { get; private set; }

        public double fireTankPressure { get; private set; }

        bool automationStatus;
        /// <summary>
        /// Starts true so the first AutomationStatus assignment publishes even when it equals the
        /// default false, and is cleared after that publish.
        /// </summary>
        private bool firstAutomationStatusChangedEventFireChecker = true;

        public event Action<PLCReadDatas> changed;
        public bool AutomationStatus
        {
            get
            {
                return automationStatus;
            }
            set
            {
                // Assigning false, false, true publishes twice: the first false because of the
                // first-time flag, then true because it differs; the second false is skipped.
                if (automationStatus != value || firstAutomationStatusChangedEventFireChecker)
                {
                    automationStatus = value;
                    AutomationStatusChangedEvent automationStatusChangedEvent = new AutomationStatusChangedEvent { AutomationStatus = value };
                    EventBus.Instance.Publish(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, automationStatusChangedEvent);
                    firstAutomationStatusChangedEventFireChecker = false;
                }
            }
        }
        public bool FireAlarm
        {
            get
            {
                return fireStatus;
            }
            set
            {
                // There is no change check here, so assigning the same value again publishes
                // another FireAlarmEvent.
                fireStatus = value;
                FireAlarmEvent fireAlarmEvent = new FireAlarmEvent { FireAlarmStatus = value };
                EventBus.Instance.Publish(EventBus.EventBusChannelKeys.PLC_READ_CHANNEL, fireAlarmEvent);
            }
        }

        /// <summary>
        /// Math.Round uses its default to-even midpoint rule, so 1.25 with floating 1 gives 1.2;
        /// floating must be between 0 and 15 or Math.Round throws ArgumentOutOfRangeException.
        /// </summary>
        public double getRoundedMainChamberPressureLevel(int floating)
        {
            return Math.Round(mainChamberPressure, floating);
        }

        public double getRoundedFrontChamberPressureLevel(int floating)
        {
            return Math.Round(frontChamberPressure, floating);
        }

        /// <summary>
        /// Goes through the property, so the publish rule of AutomationStatus applies here too.
        /// </summary>
        public PLCReadDatas SetAutomationStatus(bool automationStatus)
        {
            this.AutomationStatus = automationStatus;
           
            return this;
        }

        public PLCReadDatas SetMainChamberValues(double mainChamberPressure, double mainChamberTemperature, double mainChamberHumidity, double mainChamberO2Level, double mainChamberCO2Level)
        {
            this.mainChamberPressure = mainChamberPressure;
            this.mainChamberTemperature = mainChamberTemperature;
            this.mainChamberHumidity = mainChamberHumidity;
            this.mainChamberO2Level = mainChamberO2Level;
            this.mainChamberCO2Level = mainChamberCO2Level;
          
            return this;
        }

        public PLCReadDatas SetFrontChamberValues(double frontChamberPressure, double frontChamberTemperature, double frontChamberHumidity, double frontChamberO2Level, double frontChamberCO2Level)
        {
            this.frontChamberPressure = frontChamberPressure;
            this.frontChamberTemperature = frontChamberTemperature;
            this.frontChamberHumidity = frontChamberHumidity;
            this.frontChamberO2Level = frontChamberO2Level;
            this.frontChamberCO2Level = frontChamberCO2Level;
        
            return this;
        }

        public PLCReadDatas SetFireTankPressure(double fireTankPressure)
        {
            this.fireTankPressure = fireTankPressure;
   
            return this;
        }

        public PLCReadDatas SetFireStatus(bool fireStatus)
        {
            this.FireAlarm = fireStatus;

            return this;
        }

        /// <summary>
        /// Invokes changed with the given data, which need not be this instance; with no
        /// subscribers nothing happens.
        /// </summary>
        public void Raise(PLCReadDatas data)
        {
            if (changed != null)
            {
               
                changed(data);
            }
        }

       
    }
}
