// The parts of the platform bridge that CrossPlatform implements.
public interface ICPAccountManager { }
public interface ICPExtentsion { }
public interface ICPGameController { }
public interface ICPInit { }
public interface ICPLogin { }
public interface ICPPurchase { }
public interface ICPSpeakChat { }
public interface ICPTools { }
