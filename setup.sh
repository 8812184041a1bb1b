#!/usr/bin/env bash
# Writes what the Paseo programs read on this machine (run as root: Mono keeps HKLM under /etc/mono/registry):
#   - the registry values HKLM\SOFTWARE\PASEO\Configuration,
#   - the parameters XML,
#   - the PaseoHome folder with bin/ (runtime plug-ins) and catalogs/ (catalog entries).
# Usage: bash setup.sh            (PaseoHome defaults to /var/lib/paseo; set PASEO_HOME to change it)
# Build the solution first; the plug-ins are copied from the build output.
set -eu
cd "$(dirname "$0")"
ROOT=$(pwd)

PASEO_HOME=${PASEO_HOME:-/var/lib/paseo}
PARAMS_FILE=$PASEO_HOME/PaseoParams.xml
CONFIGURATION=/etc/mono/registry/LocalMachine/software/paseo/configuration

# reg_set NAME TYPE VALUE: sets one value (TYPE string or int) of HKLM\SOFTWARE\PASEO\Configuration
# in Mono's file registry (one values.xml per key), keeping the other values. An earlier value of
# that name goes, whether Mono wrote it with a body or empty (<value name="X" type="string"/>).
reg_set() {
	local file=$CONFIGURATION/values.xml
	mkdir -p "$CONFIGURATION"
	[ -f "$file" ] || echo '<values>' > "$file" && sed -i '/<\/values>/d' "$file"
	NAME=$1 perl -0pi -e 's{<value name="\Q$ENV{NAME}\E"\s+type="[^"]*"(?:\s*/>|>.*?</value>)\s*}{}sg' "$file"
	printf '<value name="%s"\ntype="%s">%s</value>\n</values>\n' "$1" "$2" "$3" >> "$file"
}

mkdir -p "$PASEO_HOME/bin" "$PASEO_HOME/catalogs"

# --- Registry ------------------------------------------------------------------------------
reg_set PaseoHome string "$PASEO_HOME"
reg_set PaseoParamsFilePath string "$PARAMS_FILE"

# --- Parameters XML (groups read by the engine; other programs add their groups here) --------
cat > "$PARAMS_FILE" <<EOF
<?xml version="1.0" encoding="utf-8"?>
<PaseoCommonParams>
  <Group id="Common" resourceKey="Common" type="Application">
    <Parameter key="VerboseMode" value="false" />
    <Parameter key="Language" value="English" />
  </Group>
  <Group id="PaseoExecutionEngine" resourceKey="PaseoExecutionEngine" type="Service">
    <Parameter key="CycleInterval" value="200" />
    <Parameter key="ListenPort" value="4510" />
    <Parameter key="JavaPort" value="4511" />
  </Group>
  <Group id="EventLogging" resourceKey="EventLogging" type="Application">
    <Parameter key="ExecutionEngineSource" value="PaseoExecutionEngine" />
    <Parameter key="Log" value="Application" />
  </Group>
</PaseoCommonParams>
EOF

# --- Engine: runtime plug-ins (PaseoHome/bin) and their catalog entries (PaseoHome/catalogs) --
TIMER=035_MitanorWrappersRuntime/bin/Debug/net48/Mitanor.Wrappers.Runtime.Timer.dll
[ -f "$TIMER" ] || dotnet build -v q 035_MitanorWrappersRuntime/035_MitanorWrappersRuntime.csproj
cp "$TIMER" "$PASEO_HOME/bin/"
cat > "$PASEO_HOME/catalogs/87.xml" <<EOF
<?xml version="1.0" encoding="utf-8"?>
<CatalogEntry code="87" technology="DotNet">
  <PublicationDate>2026-01-01T00:00:00</PublicationDate>
  <FrenchTitle>Minuterie</FrenchTitle>
  <FrenchSummary>Attend le délai donné (interval, unit).</FrenchSummary>
  <EnglishTitle>Timer</EnglishTitle>
  <EnglishSummary>Waits for the given delay (interval, unit).</EnglishSummary>
</CatalogEntry>
EOF

echo "Paseo set up in $PASEO_HOME (parameters: $PARAMS_FILE, registry: $CONFIGURATION/values.xml)"

# === API (034) and its result listener (PaseoScenarioListener) ==============================
# Group PaseoScenarioExecutor: WorkingDirectory holds the API's trace files <JobID>.txt (each names
# the response file); ListenPort is where PaseoScenarioListener receives the finished scenarios.
WORK_DIR=$PASEO_HOME/work
mkdir -p "$WORK_DIR"
perl -0pi -e "s{</PaseoCommonParams>}{  <Group id=\"PaseoScenarioExecutor\" resourceKey=\"PaseoScenarioExecutor\" type=\"Application\">\n    <Parameter key=\"WorkingDirectory\" value=\"$WORK_DIR\" />\n    <Parameter key=\"ListenPort\" value=\"4512\" />\n  </Group>\n</PaseoCommonParams>}" "$PARAMS_FILE"
# The API starts <PaseoHome>\bin\PaseoScenarioListener.exe when no listener runs.
LISTENER=PaseoScenarioListener/bin/Debug/net48
[ -f "$LISTENER/PaseoScenarioListener.exe" ] || dotnet build -v q PaseoScenarioListener/PaseoScenarioListener.csproj
cp "$LISTENER"/*.exe "$LISTENER"/*.dll "$PASEO_HOME/bin/"
echo "API listener in $PASEO_HOME/bin (port 4512), trace files in $WORK_DIR"

# === Designer (036): design plug-ins (038) ===================================================
# The designer's DesignAssemblyManager loads <PaseoHome>\bin\Mitanor.Wrappers.Design.*.dll. Its
# wrappers bar shows each catalog entry's SmallImageData (PNG bytes written "n:n:...:"), which must
# be present: here a blank 32x32 placeholder for the timer (code 87).
DESIGN_TIMER=038_MitanorWrappersDesign/bin/Debug/net48/Mitanor.Wrappers.Design.Timer.dll
[ -f "$DESIGN_TIMER" ] || dotnet build -v q 038_MitanorWrappersDesign/038_MitanorWrappersDesign.csproj
cp "$DESIGN_TIMER" "$PASEO_HOME/bin/"
BLANK_32=137:80:78:71:13:10:26:10:0:0:0:13:73:72:68:82:0:0:0:32:0:0:0:32:8:6:0:0:0:115:122:122:244:0:0:0:26:73:68:65:84:120:218:237:193:1:1:0:0:0:130:32:255:175:110:72:64:1:0:0:0:239:6:16:32:0:1:201:181:195:177:0:0:0:0:73:69:78:68:174:66:96:130:
perl -pi -e "s{</CatalogEntry>}{  <SmallImageData>$BLANK_32</SmallImageData>\n</CatalogEntry>}" "$PASEO_HOME/catalogs/87.xml"
echo "Designer plug-in $(basename "$DESIGN_TIMER") in $PASEO_HOME/bin"

# === Designer (036): profiles, preferences, scenario index, registry ===========================
# The designer (036) reads: the profile file named by the registry value ProfileManagerFilePath (the
# default profiles ProfileManager creates: Administrator, Guest, and the hidden independent
# connection, all with an empty password), each profile's preferences file and the scenario index
# (Mono: ApplicationData = ~/.config, CommonApplicationData = /usr/share, under
# <Company>/<Product> = Mitanor/Paseo Scenario Designer), the registry value HelpFolder and the
# parameters group PaseoScenarioDesigner. Its command listener is on 127.0.0.1:9999 (preferences).
# Existing profile and preferences files are kept (they hold the user's changes).
PROFILES_FILE=$PASEO_HOME/Profiles.xml
DESIGNER_DATA="${XDG_CONFIG_HOME:-$HOME/.config}/Mitanor/Paseo Scenario Designer"
DESIGNER_COMMON="/usr/share/Mitanor/Paseo Scenario Designer"
mkdir -p "$DESIGNER_DATA" "$DESIGNER_COMMON" "$PASEO_HOME/help"
reg_set ProfileManagerFilePath string "$PROFILES_FILE"
reg_set HelpFolder string "$PASEO_HOME/help"
[ -f "$PROFILES_FILE" ] || cat > "$PROFILES_FILE" <<'EOF2'
<?xml version="1.0" encoding="utf-8"?>
<ProfileManager xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" LastLoggedProfileID="33333333-3333-3333-3333-333333333333">
  <Groups>
    <Group ID="00000000-0000-0000-0000-000000000000" Name="Administrators" Rights="15" ReadOnly="true">
      <Description>Administrators have all rights.</Description>
      <Members>
        <Profile id="22222222-2222-2222-2222-222222222222">
          <Name />
          <Forename />
          <Login>Administrator</Login>
          <Password>132107085162227188204071210136241231023114002146</Password>
          <ReadOnly>true</ReadOnly>
          <Visible>true</Visible>
          <IndividualRights>0</IndividualRights>
        </Profile>
      </Members>
    </Group>
    <Group ID="11111111-1111-1111-1111-111111111111" Name="Users" Rights="1" ReadOnly="true">
      <Description>Users can read scenarios.</Description>
      <Members>
        <Profile id="33333333-3333-3333-3333-333333333333">
          <Name />
          <Forename />
          <Login>Guest</Login>
          <Password>132107085162227188204071210136241231023114002146</Password>
          <ReadOnly>true</ReadOnly>
          <Visible>true</Visible>
          <IndividualRights>0</IndividualRights>
        </Profile>
        <Profile id="44444444-4444-4444-4444-444444444444">
          <Name />
          <Forename />
          <Login>Independent connection</Login>
          <Password>132107085162227188204071210136241231023114002146</Password>
          <ReadOnly>true</ReadOnly>
          <Visible>false</Visible>
          <IndividualRights>7</IndividualRights>
        </Profile>
      </Members>
    </Group>
  </Groups>
</ProfileManager>
EOF2
for PROFILE_ID in 22222222-2222-2222-2222-222222222222 33333333-3333-3333-3333-333333333333 44444444-4444-4444-4444-444444444444; do
	[ -f "$DESIGNER_DATA/preferences.$PROFILE_ID.xml" ] || cat > "$DESIGNER_DATA/preferences.$PROFILE_ID.xml" <<'EOF2'
<?xml version="1.0" encoding="utf-8"?>
<Preferences xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
  <AddFlowBackColor>LightGoldenrodYellow</AddFlowBackColor>
  <LoopFlowBackColor>Azure</LoopFlowBackColor>
  <AddFlowShowGrid>false</AddFlowShowGrid>
  <AddFlowGridStyle>DottedLines</AddFlowGridStyle>
  <LinkGraphicalType>Bezier</LinkGraphicalType>
  <RecentFilesNumber>5</RecentFilesNumber>
  <ExecutionBackupFileNumber>10</ExecutionBackupFileNumber>
  <TextSize>Small</TextSize>
  <ZoomLevel>100</ZoomLevel>
  <LocalIP>127.0.0.1</LocalIP>
  <LocalPort>9999</LocalPort>
  <StopForbiddenCharactersMessage>false</StopForbiddenCharactersMessage>
  <Categories>
    <Category id="4" iconIndex="46" name="Functions"><Codes><Code>4</Code><Code>9</Code><Code>14</Code><Code>22</Code><Code>39</Code><Code>87</Code></Codes></Category>
    <Category id="0" iconIndex="65" name="Software"><Codes><Code>10</Code><Code>12</Code><Code>13</Code><Code>27</Code><Code>35</Code><Code>38</Code><Code>40</Code><Code>72</Code><Code>84</Code><Code>90</Code><Code>92</Code></Codes></Category>
    <Category id="1" iconIndex="6" name="Databases"><Codes><Code>3</Code><Code>28</Code><Code>42</Code><Code>47</Code><Code>48</Code><Code>49</Code><Code>50</Code><Code>53</Code><Code>68</Code><Code>69</Code><Code>70</Code><Code>79</Code><Code>81</Code><Code>82</Code><Code>83</Code></Codes></Category>
    <Category id="2" iconIndex="66" name="Execution"><Codes><Code>6</Code><Code>7</Code><Code>36</Code><Code>37</Code><Code>71</Code><Code>77</Code><Code>80</Code><Code>85</Code><Code>86</Code><Code>91</Code></Codes></Category>
    <Category id="3" iconIndex="64" name="Files and folders"><Codes><Code>1</Code><Code>2</Code><Code>15</Code><Code>18</Code><Code>19</Code><Code>29</Code><Code>41</Code><Code>46</Code><Code>55</Code><Code>57</Code><Code>58</Code><Code>59</Code><Code>60</Code><Code>61</Code><Code>89</Code></Codes></Category>
    <Category id="5" iconIndex="71" name="Mail"><Codes><Code>25</Code><Code>31</Code><Code>32</Code><Code>33</Code><Code>34</Code><Code>54</Code><Code>62</Code><Code>63</Code><Code>64</Code><Code>65</Code><Code>66</Code><Code>67</Code><Code>73</Code><Code>74</Code><Code>75</Code><Code>76</Code></Codes></Category>
    <Category id="6" iconIndex="57" name="System"><Codes><Code>5</Code><Code>16</Code><Code>17</Code><Code>20</Code><Code>21</Code><Code>23</Code><Code>24</Code><Code>30</Code><Code>51</Code><Code>52</Code><Code>56</Code><Code>88</Code></Codes></Category>
    <Category id="7" iconIndex="37" name="Transfer"><Codes><Code>8</Code><Code>11</Code><Code>43</Code><Code>44</Code><Code>45</Code><Code>93</Code><Code>94</Code><Code>95</Code><Code>96</Code></Codes></Category>
  </Categories>
  <FormLayouts />
  <WrappersBarView>LargeIcons</WrappersBarView>
</Preferences>
EOF2
done
[ -f "$DESIGNER_COMMON/ScenarioInformations.xml" ] || cat > "$DESIGNER_COMMON/ScenarioInformations.xml" <<'EOF2'
<?xml version="1.0" encoding="utf-8"?>
<ScenarioInfoFile xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
  <Informations />
</ScenarioInfoFile>
EOF2
perl -0pi -e 's{\s*<Group id="PaseoScenarioDesigner".*?</Group>}{}s; s{</PaseoCommonParams>}{  <Group id="PaseoScenarioDesigner" resourceKey="PaseoScenarioDesigner" type="Application">\n    <Parameter key="MitaNorWebSiteAddress" value="http://www.vendor.example" />\n  </Group>\n</PaseoCommonParams>}' "$PARAMS_FILE"
echo "Designer settings: profiles $PROFILES_FILE, preferences in $DESIGNER_DATA, scenario index in $DESIGNER_COMMON"
