$(function () {
    var chart = $('#StretchChart');
    $.getJSON('/api/stretch/records/report', { startTime: chart.data('start'), endTime: chart.data('end') + 'T23:59:59' }, function (items) {
        echarts.init(chart[0]).setOption({
            tooltip: {},
            legend: {},
            xAxis: { type: 'category', data: items.map(function (i) { return i.deviceNo; }) },
            yAxis: { type: 'value', minInterval: 1 },
            series: [
                { name: chart.data('records'), type: 'bar', data: items.map(function (i) { return i.recordCount; }) },
                { name: chart.data('qualified'), type: 'bar', data: items.map(function (i) { return i.qualifiedCount; }) }
            ]
        });
    });
});
